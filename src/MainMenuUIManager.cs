/*
 * Runs the main menu: it wires the main, settings and exit panels, shows one of UIPanels at a time
 * (0 main, 1 settings, 2 exit) and opens the rate and more-apps links. The saved "RemoveAds" key
 * is copied into PluginsInitialization.isRemoveAds. That flag decides here and in the gameplay UI
 * whether banners and interstitials are shown.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;


[Serializable]
public class MainMenu
{
    public UnityEngine.UI.Button Play;
    public UnityEngine.UI.Button Exit;
    public UnityEngine.UI.Button Setting;
    public UnityEngine.UI.Button RateUs;
}

[Serializable]
public class Exit
{
    public UnityEngine.UI.Button Dismiss;
    public UnityEngine.UI.Button ExitButton;
}

[Serializable]
public class Setting
{
    public UnityEngine.UI.Button RemoveAds;
    public UnityEngine.UI.Button Restore;
    public UnityEngine.UI.Button MoreApps;
    public UnityEngine.UI.Button CloseSetting;
}

public class MainMenuUIManager : MonoBehaviour
{
    public MainMenu MMenu;
    public Exit EGame;
    public Setting SGame;
    public GameObject[] UIPanels;


    private void Awake()
    {        
        // The flag has to be set in Awake, before Start decides whether to show the banner and
        // interstitial.
        if (PlayerPrefs.HasKey("RemoveAds"))
        {
            PluginsInitialization.isRemoveAds = true;
            SGame.RemoveAds.gameObject.SetActive(false);
        }

        // Gameplay panels set the time scale to 0, and their Home buttons load this scene, so it
        // is reset here.
        Time.timeScale = 1;

        MMenu.Exit.onClick.AddListener(ActivateExit);
        MMenu.Setting.onClick.AddListener(ActivateSetting);
        MMenu.RateUs.onClick.AddListener(RateUsFunction);
        MMenu.Play.onClick.AddListener(MovetoLevelSelection);

        EGame.Dismiss.onClick.AddListener(DismissExit);
        EGame.ExitButton.onClick.AddListener(ExitGame);

        SGame.MoreApps.onClick.AddListener(MoreAppsFunction);
        SGame.Restore.onClick.AddListener(RestoreFunction);
        // The settings close button is wired to DismissExit, so closing settings also calls
        // StopChangingIcons.
        SGame.CloseSetting.onClick.AddListener(DismissExit);

        ActivateByIndex(0);

    }
    public void RemoveAdsFunction()
    {
        SGame.RemoveAds.gameObject.SetActive(false);
    }
    void Start()
    {

        // Banner slot 0 and interstitial slot 0 are shown only when the plugin is ready and ads
        // have not been removed.
        if (PluginsInitialization.isPluginInitialized)
        {
            if (!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowBanner(0);
                ConsoliAds.Instance.ShowInterstitial(0);

            }
           
        }

    }

    private void RestoreFunction()
    {
    }

    private void RateUsFunction()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        }
    }

    private void MoreAppsFunction()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
        }
    }

    private void MovetoLevelSelection()
    {
        SceneManager.LoadScene("LevelSelection");
    }

    private void CloseSetting()
    {
        ActivateByIndex(0);
    }

    private void ActivateByIndex(int _index)
    {
        for (int i = 0; i < UIPanels.Length; i++)
        {
            if (_index == i)
            {
                UIPanels[i].SetActive(true);
            }
            else
            {
                UIPanels[i].SetActive(false);
            }
        }
    }

    // Dismiss Exit panel
    private void DismissExit()
    {
        // Stops the icon changes that ActivateExit started before returning to panel 0.
        AllGameIcons.instance.StopChangingIcons();
        ActivateByIndex(0);
    }

    // Exit Application
    private void ExitGame()
    {
        Application.Quit();
    }

    // Activate Setting Panel
    private void ActivateSetting()
    {
        ActivateByIndex(1);
    }

    private void ActivateExit()
    {
        // The exit panel starts AllGameIcons cycling random icons, and DismissExit stops it.
        AllGameIcons.instance.ChangeRandomIcons();


        if (PluginsInitialization.isPluginInitialized)
        {
            if(!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowInterstitial(1);
            }
           
        }
        ActivateByIndex(2);
    }

}
