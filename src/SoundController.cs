/*
 * Scene singleton that plays music and sound effects as AudioSource components, taking each clip
 * and its settings from SoundsManager by name. Sounds without a target, or that are not 3D, go on
 * the controller's own GameObject, and 3D sounds get a new source on the target. Update destroys
 * tracked sources that have finished and do not loop, and StopAudio and StopAndPlay remove sources
 * early. Music is a single looping source chosen by soundUrl and switched through PlayMusic.
 */
using UnityEngine;
using System.Collections.Generic;
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; inst returns null until this component has woken.
    /// </summary>
    static SoundController instance;
    private static readonly string MUSIC_VOC = "musicVoc"; //音乐音量
    private static readonly string AUDIO_VOC = "audioVoc";  //音效音量

    private AudioSource music;
    private AudioSource backgroundSound;  //背景音乐

    private  float musicVoc;              //音乐音量
    private float audioVoc;               //音效音量

    public string bgSoundUrl = "zhutiqu";
    public string battleSoundUrl = "zhutiqu";

    /// <summary>
    /// Only sources that were given a clip are added here for cleanup.
    /// </summary>
    private List<AudioSource> audioSoures = new List<AudioSource>();   //音频组件集合
    private List<GameObject> audioGos = new List<GameObject>();        //带音频组件的gameobject
    /// <summary>
    /// Key of the current music track; it stays empty until PlayBgSound() or PlayBattleBgSound()
    /// sets it.
    /// </summary>
    private string soundUrl = string.Empty;
	// Use this for initialization
	private void Awake()
	{		
        instance = this;
        // Read with GetInt into a float; a missing key defaults to 1.
        if (PlayerPrefs.HasKey(MUSIC_VOC))
        {
            musicVoc = PlayerPrefs.GetInt(MUSIC_VOC);
        }
        else
        {
            musicVoc = 1;
        }

        if (PlayerPrefs.HasKey(AUDIO_VOC))
        {
            audioVoc = PlayerPrefs.GetInt(AUDIO_VOC);
        }
        else
        {
            audioVoc = 1;
        }
    }	

    public static SoundController inst
    {
        get
        {
            return instance;
        }
    }

    void Update()
    {
        //音效处理
        for (int i = 0; i < audioSoures.Count; i++)
        {
            AudioSource audioSource = audioSoures[i];
            //判断完成的音频
            if (audioSource != null && !audioSource.isPlaying && !audioSource.loop)
            {
                Destroy(audioSource);
                audioSoures.Remove(audioSource);
                audioSource = null;
            }
        }
        

    }

    public void StopAudio(GameObject obj, bool isClear = false)
    {
        if (obj == null)
        {
            return;
        }

        AudioSource[] audioSources = obj.GetComponents<AudioSource>();

        for (int i = 0; i < audioSources.Length; i++)
        {
            AudioSource source = audioSources[i];
            if (source)
            {
                // isClear destroys every source on obj at once. Otherwise loop is turned off, so
                // Update removes each source once it finishes.
                if (isClear)
                {
                    Destroy(source);//直接停止
                    audioSoures.Remove(source);
                    source = null;
                }
                else
                {
                    source.loop = false;//封死loop
                }
            }
        }
    }

    //播放音乐
    public void PlayMusic()
    {
        // The Global.isMusic flag decides whether the current soundUrl plays or the music stops.
        if (Global.isMusic)
        {
            PlayBgSound(soundUrl);
        }
        else
        {
            StopBgSound();
        }
    }

    public void PlayBgSound()
    {
        // The track is switched only when the key changes. Both keys default to the same string,
        // so with the defaults switching between background and battle does nothing.
        if (soundUrl != bgSoundUrl)
        {
            soundUrl = bgSoundUrl;
            PlayMusic();
        }
    }

    public void PlayBattleBgSound()
    {
        if (soundUrl != battleSoundUrl)
        {
            soundUrl = battleSoundUrl;
            PlayMusic();
        }
    }

    public void PlayBgSound(string url)
    {
        StopBgSound();
        // isSound false lets music play even when sound effects are turned off.
        music = PlayAudio(url, gameObject, 0, false);
        music.loop = true;
    }

    public AudioSource PlayAudio(string url, GameObject obj, uint uid = 0, bool isSound = true)
    {
        // Returns null when effects are off for an isSound call, or for an only-me sound whose uid
        // is not the current user. A sound with no config entry gets a default SoundVo.
        if (isSound && !Global.isSound)
        {
            return null;
        }
        SoundVo vo = SoundsManager.inst.getSoundVoByUrl(url);
        if (vo == null)
        {
            vo = new SoundVo(url);
        }


        AudioSource source = null;
        if (vo.isonlyme)
        {
            //仅播放自己的声音
            if (GameData.inst.CtxUser.UserId != uid)
            {
                return null;
            }
        }
        AudioClip clip = null;

        if (vo.isinterrupt)
        {
        }

        //判断是否为3d音效
        if (vo.is3d == 0 || obj == null)
        {
            //判断controller是否有该音效
            AudioSource[] sources = gameObject.GetComponents<AudioSource>();
            
            foreach (AudioSource audioSource in sources)
            {
                if (audioSource && audioSource.clip)
                {
                    //查找音频
                    if (audioSource.clip.name == url)
                    {
                        audioSource.Play();
                        source = audioSource;
                        break;
                    }
                }
            }

            if (source == null)
            {
                //给controller添加音乐控件
                source = gameObject.AddComponent<AudioSource>();
            }
            
        }
        else
        {
            //3d音效则为gameObject添加组件
            source = obj.AddComponent<AudioSource>();
        }



        // With an empty url the source comes back without a clip and is not tracked.
        if (url != string.Empty)
        {
            if (clip == null)
            {
                clip = SoundsManager.inst.GetAudioClipByName(url);
            }
            // When no clip is found, the added source is returned clipless and destroyed at the end of
            // the frame.
            if (clip)
            {
                source.clip = clip;
                source.loop = vo.isloop;
                source.spatialBlend = vo.is3d;
                source.volume = vo.volume;
                source.Play();
                
                // A reused source is already in the list, so it is not added twice.
                if (!audioSoures.Contains(source))
                {
                    audioSoures.Add(source);
                }
            }
            else
            {
                Destroy(source);
            }
        }
        return source;
    }

    public void StopBgSound()
    {
        if (music != null && music.isPlaying)
        {
            music.Stop();
        }
    }

    //如果已经播放，则停止并按新参数重新播放
    public void StopAndPlay(string url, GameObject obj = null, uint uid = 0)
    {
        // With a null obj nothing happens; there is no fallback to the controller.
        if (obj == null)
        {
            return;
        }

        AudioSource[] audioSources = obj.GetComponents<AudioSource>();
        bool hasSameClip = false;
        for (int i = 0; i < audioSources.Length; i++)
        {
            AudioSource source = audioSources[i];
            if (source)
            {
                // Sources holding another clip, or none, are destroyed. One already holding this clip
                // is kept and is not restarted.
                if (!source.clip || source.clip.name != url)
                {
                    source.Stop();
                    Destroy(source);//直接停止
                    audioSoures.Remove(source);
                    source = null;
                }else
                {
                    hasSameClip = true;
                }

            }
        }

        // A new sound starts only if no kept source already held this clip.
        if (!hasSameClip && url != string.Empty)
        {
            PlayAudio(url, obj, uid);
        }
    }
}

class SoundData
{
    public GameObject obj;
    public Dictionary<string, List<AudioSource>> audios = new Dictionary<string, List<AudioSource>>();

    public SoundData(GameObject obj)
    {
        this.obj = obj;
    }
}

class SoundDataList
{
    static SoundDataList list;

    public SoundDataList()
    {

    }
}

public class SoundItem
{
    GameObject parent;
    public SoundItem(GameObject parent)
    {
        this.parent = parent;
    }

    public void PlaySound()
    {
    }
}
