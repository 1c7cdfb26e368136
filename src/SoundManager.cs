/*
 * Plays background clips one after another in random order and maps the saved music and sound
 * settings onto AudioMixer volume parameters. Start registers for GameSave change events and
 * applies the current values. Update starts a new clip whenever IsPlay is true and the source has
 * stopped.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;
    public static SoundManager Instance
    {
        get
        {
            return _instance;
        }
    }
    [SerializeField]
    private AudioClip[] clips;
    [SerializeField]
    private AudioSource BgMusic;
    [SerializeField]
    private AudioMixer mixer;
    private bool isPlay;
    private int clipindex;
    private void Awake()
    {
        _instance = this;
    }

    public AudioClip NewClicp
    {
        get
        {
            // The re-roll keeps the same clip from playing twice in a row when there is more than
            // one; clipindex starts at 0, so the first pick is then never clip 0.
            int index = Random.Range(0, clips.Length);
            while (clips.Length > 1 && index == clipindex)
            {
                index = Random.Range(0, clips.Length);
            }
            clipindex = index;
            return clips[clipindex];
        }

    }
    public bool IsPlay
    {
        get
        {
            return isPlay;
        }

        set
        {
            isPlay = value;
        }
    }

    private void Start()
    {
        GameSave.Instance.OnVoiceChange = new GameEvent<bool>(VoiceCallBack);
        GameSave.Instance.OnMusicChange = new GameEvent<bool>(MusicCallBack);
        VoiceCallBack(GameSave.Instance.GameVoice);
        MusicCallBack(GameSave.Instance.GameMusic);
    }
    public void Update()
    {
        if (isPlay && !BgMusic.isPlaying)
        {
            BgMusic.clip = NewClicp;
            BgMusic.Play();
        }
    }
    void MusicCallBack(bool isOn)
    {
        if (isOn)
        {
            // 0 dB is full level and -80 dB is the mixer's floor, which silences the group.
            mixer.SetFloat("MusicVolume", 0.0f);
        }
        else
        {
            mixer.SetFloat("MusicVolume", -80);
        }
    }
    void VoiceCallBack(bool isOn)
    {
        if (isOn)
        {
            mixer.SetFloat("SFXVolume", 0.0f);

        }
        else
        {
            mixer.SetFloat("SFXVolume", -80);
        }
    }
    /// <summary>
    /// Works on MasterVolume, separate from the music and SFX parameters, so muting leaves those
    /// settings in place.
    /// </summary>
    public void Mute(bool mute)
    {
        if (mute)
        {
            mixer.SetFloat("MasterVolume", -80f);
        }
        else
        {
            mixer.SetFloat("MasterVolume", 0f);
        }
    }
}
