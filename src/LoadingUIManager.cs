/*
 * Loads GamePlay in the background and lets it activate as soon as it is ready. Meanwhile
 * LoadingBar copies the load progress into LoadingFill every 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingUIManager : MonoBehaviour {

    AsyncOperation _scene;
    public UnityEngine.UI.Image LoadingFill;

    // Use this for initialization
    void Start () {
        _scene = SceneManager.LoadSceneAsync("GamePlay");
        LoadingFill.fillAmount = 0;
        StartCoroutine(LoadingBar());

    }

    IEnumerator LoadingBar()
    {

        LoadingFill.fillAmount = _scene.progress;
        yield return new WaitForSeconds(0.1f);
        // Each pass starts a new one, so updates continue for as long as this object exists.
        StartCoroutine(LoadingBar());

    }
}
