/*
 * GameManager.Level is a static index that survives scene loads. LevelManager, GamePlayUIManager
 * and the level-selection flow all read it. LevelManager treats its own children as the levels,
 * activates the child at that index and passes its objective and time to GamePlayUIManager. It
 * then places the vehicle from VManager at the level's start point.
 */
using UnityEngine;

public static class GameManager
{
    //Actual Level
    public static int Level = 0;
}
public class LevelManager : MonoBehaviour
{   
   
    GameObject[] Levels;
    private LevelScript _level;

    private GameObject _selectedVehicle;

    public GamePlayUIManager UManager;
    public VManagerScript VManager;
     private GameObject _arrow;


    private void Awake()
    {
        Levels = new GameObject[transform.childCount];
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i] = transform.GetChild(i).gameObject;
        }
        // This must run first: it sets _level, which the objective, timer and setup calls below
        // read.
        ActivateByIndex(GameManager.Level);

        UManager.SetObjective(_level.LevelObjective);
        UManager.SetTimer(_level.LevelTime);
        SetUpLevel();

        if(PluginsInitialization.isPluginInitialized)
        {
            ConsoliAds.Instance.HideBanner();
        }
    }

    private void ActivateByIndex(int _index)
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (_index == i)
            {
              
                Levels[i].SetActive(true);
                _level = Levels[i].GetComponent<LevelScript>();
            }
            else
            {
                Levels[i].SetActive(false);
            }
        }
    }

    private void SetUpLevel()
    {
        _level.SetLevelValues();
        _selectedVehicle = VManager.SetUpVehicle(_level.LevelVehicle);
        
        

        _selectedVehicle.transform.position = _level.StartPosition.position;
        _selectedVehicle.transform.rotation = _level.StartPosition.rotation;

        if (_selectedVehicle.GetComponent<EVP.VehicleAudio>())
        {
            // A missing "Sound" key reads as 0, so audio stays off until a volume above 0.4 is
            // saved.
            if (PlayerPrefs.GetFloat("Sound") > 0.4f)
            {
                _selectedVehicle.GetComponent<EVP.VehicleAudio>().enabled = true;
            }
            else
            {
                _selectedVehicle.GetComponent<EVP.VehicleAudio>().enabled = false;
            }
        }
    }

    public EVP.VehicleAudio ReturnSelectedVehicleAudio()
    {
        if (_selectedVehicle.GetComponent<EVP.VehicleAudio>())
            return _selectedVehicle.GetComponent<EVP.VehicleAudio>();
        return null;
    }

    public void ApplyBrakes()
    {
        VManager._brake = true;
    }

    public void OnDisable()
    {
        // Clears the brake flag set by ApplyBrakes, so it is not left set on VManager after this
        // manager is disabled.
        VManager._brake = false;
    }

}
