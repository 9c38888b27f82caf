using UnityEngine;

/// <summary>
/// Applies the saved volumes to child sources by name; there are no sliders in this scene.
/// </summary>
public class SoundManagerSelection : MonoBehaviour
{
    #region Private Variables

    private AudioSource[] _childAudioSource;    //Maintains Sound Channels
    private float _sound; //Maintain Sound Volume
    private float _music; //Maintain Music Volume

    #endregion

    #region Built-In Methods

    void Awake()
    {
        _childAudioSource = GetComponentsInChildren<AudioSource>(); //Set Reference
        // GetFloat returns 0 for a missing key, so without the main menu having run first, every
        // matched source is silent.
        _music = PlayerPrefs.GetFloat("Music"); //Get Music Value
        _sound = PlayerPrefs.GetFloat("Sound"); //Get Sound Value
        SetMusic(); //Call For Music Setup
        SetSound(); //Call For Sound Setup
    }

    #endregion

    #region Helper Methods 

    private void SetMusic()
    {
        foreach (var _as in _childAudioSource) //Iterate Audio Sources
        {
            if (_as.name.Contains("Music")) //If the object name has Music in it
            {
                _as.volume = _music; //Set Volume
            }
        }
    }

    private void SetSound()
    {
        foreach (var _as in _childAudioSource) //Iterate Audio Sources
        {
            if (_as.name.Contains("Sound")) //If the object name has Sound in it
            {
                _as.volume = _sound; //Set Volume
            }
        }
    }

    #endregion
}
