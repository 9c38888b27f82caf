using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads saved volumes into the sliders and child sources, then keeps them in sync and saved as the
/// sliders move.
/// </summary>
public class SoundManagerMainMenu : MonoBehaviour
{
    #region Member Variables

    public Slider Sound;    //Sound Slider To Adjust MasterAudio
    public Slider Music;    //Sound Slider To Adjust Music

    #endregion

    #region Private Callbacks

    private AudioSource[] _audioSources;    //AudioSource Channels
    private float _soundValue;          //Maintain Sound Volume
    private float _musicValue;          //Maintain Music Volume

    #endregion

    #region Built-in Delegate Functions

    void Awake()
    {
        // Sources are matched by object name, so a source named with neither "Sound" nor "Music"
        // is never adjusted.
        _audioSources = GetComponentsInChildren<AudioSource>(); //Set Audio Channels

        // Seeding the keys here gives full volume on first launch; other scenes read them without
        // a default.
        if (!PlayerPrefs.HasKey("Sound")) //If Don't Have Sound Key Exist
        {
            PlayerPrefs.SetFloat("Sound", 1.0f); //Set It To 1
        }
        if (!PlayerPrefs.HasKey("Music")) //If Don't Have Music Key Exist
        {
            PlayerPrefs.SetFloat("Music", 1.0f); //Set It To 1
        }
        _musicValue = PlayerPrefs.GetFloat("Music"); //Get Music Value
        _soundValue = PlayerPrefs.GetFloat("Sound"); //Get Sound Value
        // Both setters run before the listeners are added, so assigning the slider values does not
        // write back to PlayerPrefs.
        SetSound(); //Set Sound to Maintain Sound
        SetMusic(); //Set Music to Maintain Music
        Sound.onValueChanged.AddListener(OnValueChangeSound); //Subscribe For Event Listener To Update Volume
        Music.onValueChanged.AddListener(OnValueChangeMusic); //Subscribe For Event Listener To Update Volume
    }

    #endregion

    #region OnAwake

    private void SetSound()
    {
        Sound.value = _soundValue; //Set Slider
        foreach (var _as in _audioSources) //Iterate Audio Sources
        {
            // The match is case-sensitive, and a name containing both words is set by both
            // setters.
            if (_as.name.Contains("Sound")) //If the object name has Sound in it
            {
                _as.volume = _soundValue; //Set Volume
            }
        }
        
    }

    private void SetMusic()
    {
        Music.value = _musicValue; //Set Slider
        foreach (var _as in _audioSources) //Iterate Audio Sources
        {
            if (_as.name.Contains("Music")) //If the object name has Music in it
            {
                _as.volume = _musicValue; //Set Volume
            }
        }
    }

    private void OnValueChangeSound(float _value) //Subscriber Function
    {
        // Assigning the same value the slider already holds does not raise onValueChanged again.
        Sound.value = _value; //Update UI
        foreach (var _as in _audioSources) //Iterate Audio Sources
        {
            if (_as.name.Contains("Sound")) //If the object name has Sound in it
            {
                _as.volume = _value; //Set Volume
            }
        }
        // Only the in-memory prefs are changed here; nothing in this script calls
        // PlayerPrefs.Save.
        PlayerPrefs.SetFloat("Sound", _value); //Set Value In Player Pref
    }

    private void OnValueChangeMusic(float _value) //Subscriber Function
    {
        Music.value = _value; //Update UI
        foreach (var _as in _audioSources) //Iterate Audio Sources
        {
            if (_as.name.Contains("Music")) //If the object name has Music in it
            {
                _as.volume = _value; //Set Volume
            }
        }
        PlayerPrefs.SetFloat("Music", _value); //Set Value In Player Pref
    }

    #endregion
}
