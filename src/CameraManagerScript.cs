/*
 * Runs the camera intro and outro for the current level. Awake picks the level's camera settings
 * by GameManager.Level, puts the effect camera at their start point and starts a once-per-second
 * countdown. During the countdown the effect camera drifts toward the main camera while facing the
 * level target, then the main camera takes over. EnableEndEffects flies the effect camera toward
 * the end point until a second countdown raises LevelComplete.
 */
using UnityEngine;
using UnityEngine.Events;
public class CameraManagerScript : MonoBehaviour
{
    public UnityEvent LevelComplete;

    public Camera MainCamera;
    public Camera EffectCamera;
    public GameObject[] PerLevelCameraScript;
    public bool LookAtCamera;
    public bool ActiveEndEffect;
    private LevelCameraManagerScript _selectedLevel;

    public bool CameraEndEffect;


    private float _effectTime;

    private void Awake()
    {
        EffectCamera.enabled = true;
        LookAtCamera = true;
        // GameManager.Level must index an entry of PerLevelCameraScript; ReturnSelectedLevel
        // returns null for any other index.
        _selectedLevel = ReturnSelectedLevel(PerLevelCameraScript, GameManager.Level).GetComponent<LevelCameraManagerScript>();
        _effectTime = _selectedLevel.StartEffectTime;
        _selectedLevel.SetLevelCameraDetails();
        EffectCamera.transform.position = _selectedLevel.StartPosition.position;


        Invoke("StartEffectCountdown", 0.1f);
    }
    private void Start()
    {

    }
    void StartEffectCountdown()
    {
        _effectTime--;
        
        
       
        // With StartEffectTime 3, calls near 0.1, 1.1, 2.1 and 3.1 s leave 2, 1, 0 and -1, so the
        // hand-off happens on the fourth call.
        if (_effectTime < 0.0f)
        {
            MainCamera.enabled = true;
            EffectCamera.enabled = false;
            LookAtCamera = false;
            Debug.Log("Stopping Coroutine");
        }
        else
        {
            Invoke("StartEffectCountdown", 1f);
        }
        Debug.Log("Calling Coroutine StartingEffect " + _effectTime);
    }
    void EndEffectCountdown()
    {

        // Counts down the level component's own EndEffectTime, once per second through the
        // InvokeRepeating started in EnableEndEffects.
        _selectedLevel.EndEffectTime--;

        if (_selectedLevel.EndEffectTime < 0.0f)
        {
            LevelComplete.Invoke();
            MainCamera.enabled = true;
            EffectCamera.enabled = false;
            ActiveEndEffect = false;
            // Stops the repeating countdown, and also any other pending Invoke on this component.
            CancelInvoke();

        }
    }
    public void EnableEndEffects()
    {
        // Starting the outro from the main camera's position avoids a jump when the view switches.
        EffectCamera.transform.position = MainCamera.transform.position;
        MainCamera.enabled = false;
        EffectCamera.enabled = true;
        _selectedLevel.EndPosition.gameObject.SetActive(true);
        ActiveEndEffect = true;
        InvokeRepeating("EndEffectCountdown", 1, 1);



    }

    private GameObject ReturnSelectedLevel(GameObject[] _array, int _index)
    {
        for (int i = 0; i < _array.Length; i++)
        {
            if (i == _index)
            {
                return _array[i];
            }
        }

        return null;
    }
    private void LateUpdate()
    {
        if (LookAtCamera)
        {
            EffectCamera.transform.LookAt(_selectedLevel.Target);
        }

        if (ActiveEndEffect)
        {


            EffectCamera.transform.LookAt(_selectedLevel.Target);

        }
    }
    private void FixedUpdate()
    {
        if (LookAtCamera)
        {
            EffectCamera.transform.position = Vector3.Lerp(EffectCamera.transform.position, MainCamera.transform.position, Time.deltaTime);
        }
        if (ActiveEndEffect)
        {
            EffectCamera.transform.position = Vector3.Lerp(EffectCamera.transform.position, _selectedLevel.EndPosition.position, 0.01f);
        }
    }
}
