/*
 * Preloads the GamePlay scene while holding back its activation, shows progress on Fill and
 * reveals Skip once loading is done. Pressing Skip lets the scene activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGamePlay : MonoBehaviour
{
    private AsyncOperation _scene;
    public UnityEngine.UI.Image Fill;
    public UnityEngine.UI.Button Skip;

    private bool _check;

    private void Awake()
    {
        Skip.onClick.AddListener(OnClickFunction);
        Skip.gameObject.SetActive(false);
        // Resets the time scale, which gameplay panels may have left at 0.
        Time.timeScale = 1;

        if(PluginsInitialization.isPluginInitialized)
        {
            ConsoliAds.Instance.HideBanner();
        }
    }

    void Start()
    {
        _scene = SceneManager.LoadSceneAsync("GamePlay");
        // With activation held back, Unity keeps the reported progress at 0.9 until it is allowed,
        // so the 0.85 test below passes once loading has finished.
        _scene.allowSceneActivation = false;
    }

    private void Update()
    {
        Fill.fillAmount = _scene.progress;

        // _check keeps the Skip reveal to one time.
        if(_scene.progress > 0.85f&&!_check)
        {
            ShowSkip();
        }
    }

    private void ShowSkip()
    {
        if(!_check)
        {
            Debug.Log("Skip True");
            Skip.gameObject.SetActive(true);
            _check = true;
        }
        
    }

    public void OnClickFunction()
    {
        Debug.Log("Pressed");
        _scene.allowSceneActivation = true;
        Skip.gameObject.SetActive(false);
    }
}
