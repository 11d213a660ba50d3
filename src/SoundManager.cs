/*
 * Plays background music and sound effects from one persistent object that owns its audio sources:
 * one looping source for music and three pools of five sources each for system, battle and long
 * effects. Other code reaches it through the static Instance property, which looks the object up
 * on first use. Awake keeps a single tagged copy alive across scene loads and creates the sources,
 * so SetVolume and the play methods must not run before it. Each play call takes the first idle
 * source in its pool and drops the request when all five are busy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Cached by the Instance getter; while no SoundManager is in the scene it stays null, an error
    /// is logged, and each later call searches again.
    /// </summary>
    protected static SoundManager instance;
    AudioSource BGMsource;
    public AudioClip[] BGM;
    public AudioClip[] SystemSE;
    public AudioClip[] BattleSE;
    public AudioClip[] LongSE;
    public SoundVolume volume = new SoundVolume();
    AudioSource[] SystemSEsources = new AudioSource[5];
    AudioSource[] BattleSEsources = new AudioSource[5];
    AudioSource[] LongSEsources = new AudioSource[5];
    bool nowSE;
    public static SoundManager Instance
    {
        get
        {

            if (instance == null)
            {
                instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
                if (instance == null)
                {
                    Debug.LogError("SoundManager Instance Error");
                }
            }
            return instance;
        }
    }
    void Awake()
    {
        // Counts every object carrying the SoundManager tag, this one included, so a copy created
        // when a scene is reloaded removes itself and the first one survives.
        GameObject[] obj = GameObject.FindGameObjectsWithTag("SoundManager");
        if (obj.Length > 1)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
        }
        BGMsource = gameObject.AddComponent<AudioSource>();
        BGMsource.loop = true;
        // Starting music volume comes from the serialized settings; Start then overwrites it with
        // the saved level.
        BGMsource.volume = volume.BGM;
        for (int i = 0; i < SystemSEsources.Length; i++)
        {
            SystemSEsources[i] = gameObject.AddComponent<AudioSource>();
        }
        for (int i = 0; i < BattleSEsources.Length; i++)
        {
            BattleSEsources[i] = gameObject.AddComponent<AudioSource>();
        }
        for (int i = 0; i < LongSEsources.Length; i++)
        {
            LongSEsources[i] = gameObject.AddComponent<AudioSource>();
        }
    }

    void Start()
    {
        Instance.SetVolume(SavableSingleton<SaveData>.Instance.bgmVolume, SavableSingleton<SaveData>.Instance.seVolume);
    }

    /// <summary>
    /// Levels are tenths: 7 gives volume 0.7 and 10 gives 1.0. Zero mutes the sources and leaves
    /// their last volume unchanged, so raising the level again unmutes them at the new value.
    /// </summary>
    public void SetVolume(int bgmVolume, int seVolume)
    {
        if (bgmVolume == 0)
        {
            BGMsource.mute = true;
        }
        else
        {
            BGMsource.mute = false;
            BGMsource.volume = (float)bgmVolume / 10;
        }
        foreach (AudioSource source in SystemSEsources)
        {
            if (seVolume == 0)
            {
                source.mute = true;
                continue;
            }
            else
            {
                source.mute = false;
                source.volume = (float)seVolume / 10;
            }
        }
        foreach (AudioSource source in BattleSEsources)
        {
            if (seVolume == 0)
            {
                source.mute = true;
                continue;
            }
            else
            {
                source.mute = false;
                source.volume = (float)seVolume / 10;
            }
        }
        foreach (AudioSource source in LongSEsources)
        {
            if (seVolume == 0)
            {
                source.mute = true;
                continue;
            }
            else
            {
                source.mute = false;
                source.volume = (float)seVolume / 10;
            }
        }
    }
    public void PlayBGM(int index)
    {
        if (0 > index || BGM.Length <= index)
        {
            return;
        }
        // Requesting the track already loaded does nothing, so music is not restarted; StopBGM
        // clears the clip so the same index plays again afterwards.
        if (BGMsource.clip == BGM[index])
        {
            return;
        }
        BGMsource.Stop();
        BGMsource.clip = BGM[index];
        BGMsource.Play();
    }
    public void StopBGM()
    {
        BGMsource.Stop();
        BGMsource.clip = null;
    }
    public void PlayBattleSE(int index)
    {
        if (0 > index || BattleSE.Length <= index)
        {
            return;
        }
        // The flag lets at most one battle effect start per frame; ReadyBattleSE clears it at the
        // end of that frame, so further requests in the same frame are dropped.
        if (nowSE)
        {
            return;
        }
        foreach (AudioSource source in BattleSEsources)
        {
            if (!source.isPlaying)
            {
                source.clip = BattleSE[index];
                source.Play();
                nowSE = true;
                StartCoroutine(ReadyBattleSE());
                return;
            }
        }
    }
    IEnumerator ReadyBattleSE()
    {
        yield return new WaitForEndOfFrame();
        nowSE = false;
    }
    public void PlaySystemSE(int index)
    {
        if (0 > index || SystemSE.Length <= index)
        {
            return;
        }
        foreach (AudioSource source in SystemSEsources)
        {
            if (!source.isPlaying)
            {
                source.clip = SystemSE[index];
                source.Play();
                return;
            }
        }
    }
    public void PlayLongSE(int index)
    {
        if (0 > index || LongSE.Length <= index)
        {
            return;
        }
        foreach (AudioSource source in LongSEsources)
        {
            if (!source.isPlaying)
            {
                source.clip = LongSE[index];
                source.Play();
                return;
            }
        }
    }

    public void StopBattleSE()
    {
        foreach (AudioSource source in BattleSEsources)
        {
            source.Stop();
            source.clip = null;
        }
    }
    public void StopSystemSE()
    {
        foreach (AudioSource source in SystemSEsources)
        {
            source.Stop();
            source.clip = null;
        }
    }

    public void StopLongSE()
    {
        foreach (AudioSource source in LongSEsources)
        {
            source.Stop();
            source.clip = null;
        }
    }
}
/// <summary>
/// Serialized settings editable in the Inspector; Awake reads BGM as the music source's starting
/// volume, and Init restores every field to its default.
/// </summary>
[System.Serializable]
public class SoundVolume
{
    //音量の調整

    public float BGM = 1;
    public float Voice = 1;
    public float SE = 1;
    public bool bgmMute;
    public bool seMute;

    public void Init()
    {
        BGM = 1;
        Voice = 1;
        SE = 1;
        bgmMute = false;
        seMute = false;

    }
}
