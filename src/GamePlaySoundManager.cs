/*
 * Applies saved music and sound volumes to child audio sources chosen by name, and keeps those
 * sources and PlayerPrefs in step with two sliders. It also switches audio for level end, pause
 * and resume. Vehicle engine audio comes from LevelManager and is turned on only while the sound
 * volume is above 0.4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GamePlaySoundManager : MonoBehaviour
{
    AudioSource[] AudioSources;
    public Slider Sound;
    public Slider Music;
    public AudioClip LevelComplete;
    public AudioClip LevelFailed;
    public AudioClip AchievementClip;
    public AudioSource GamePlaySource;
    public AudioSource ExtraSource;
    float _music;
    float _sound;
    public LevelManager LManager;

   

    void Awake()
    {
        // Sources are gathered once here, so only those active under this object at Awake get
        // later volume changes.
        AudioSources = GetComponentsInChildren<AudioSource>();

        // GetFloat returns 0 for a missing key, so a first run starts both volumes muted.
        _music = PlayerPrefs.GetFloat("Music");
        _sound = PlayerPrefs.GetFloat("Sound");

        Debug.Log("Music: " + _music + "Sound: " + _sound);


        // These run before Start adds the listeners, so setting the slider values here does not
        // rewrite PlayerPrefs.
        SetMusic();
        SetSound();
    }

    void Start()
    {
        Sound.onValueChanged.AddListener(OnValueChangeSound);
        Music.onValueChanged.AddListener(OnValueChangeMusic);
    }

    private void OnEnable()
    {
    }

    void OnValueChangeSound(float _value)
    {
        PlayerPrefs.SetFloat("Sound", _value);
        Sound.value = _value;
        if (_value > .4 && LManager.ReturnSelectedVehicleAudio())
        {
            LManager.ReturnSelectedVehicleAudio().enabled = true;
        }
        else
        {
            if (LManager.ReturnSelectedVehicleAudio())
                LManager.ReturnSelectedVehicleAudio().enabled = false;
        }
        foreach (AudioSource _audioSource in AudioSources)
        {

            // Matching is a case-sensitive substring test on the GameObject name, so a source
            // whose name contains neither word is left alone.
            if (_audioSource.name.Contains("Sound"))
            {
                _audioSource.volume = _value;
            }

        }
    }
    void OnValueChangeMusic(float _value)
    {
        PlayerPrefs.SetFloat("Music", _value);
        Music.value = _value;
        foreach (AudioSource _audioSource in AudioSources)
        {

            if (_audioSource.name.Contains("Music"))
            {
                _audioSource.volume = _value;
            }

        }
    }
    void SetMusic()
    {
        Music.value = _music;
        foreach (AudioSource _audioSource in AudioSources)
        {

            if (_audioSource.name.Contains("Music"))
            {
                _audioSource.volume = _music;
            }

        }
    }
    void SetSound()
    {
        Sound.value = _sound;
        foreach (AudioSource _audioSource in AudioSources)
        {

            if (_audioSource.name.Contains("Sound"))
            {
                _audioSource.volume = _sound;
            }

        }
    }

    public void LevelCompleteMusic()
    {
        // Muting silences gameplay audio while ExtraSource plays the result clip.
        GamePlaySource.mute = true;
        if (LManager.ReturnSelectedVehicleAudio())
        {
            LManager.ReturnSelectedVehicleAudio().enabled = false;
        }
            ExtraSource.PlayOneShot(LevelComplete);
    }
    public void LevelFailedMusic()
    {
        GamePlaySource.mute = true;
        if(LManager.ReturnSelectedVehicleAudio())
        {
            LManager.ReturnSelectedVehicleAudio().enabled = false;
        }
        ExtraSource.PlayOneShot(LevelFailed);

    }
    public void Achievement()
    {
        GamePlaySource.mute = true;
        ExtraSource.PlayOneShot(AchievementClip);
    }
    public void PauseGame()
    {
      LManager.ReturnSelectedVehicleAudio().enabled = false;
        if (GamePlaySource)
        {
            GamePlaySource.Pause();
        }
    }
    public void ResumeGame()
    {
        // Uses the same 0.4 threshold as the sound slider, read back from PlayerPrefs.
        if (PlayerPrefs.GetFloat("Sound") > .4)
        {
            LManager.ReturnSelectedVehicleAudio().enabled = true;
        }
        GamePlaySource.Play();
    }
}
