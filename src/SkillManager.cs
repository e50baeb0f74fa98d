/*
 * Three lazily created singleton tables load game configuration from an XMLList. Each init wraps
 * every child element in XML, lets a fresh value object fill itself through fromXML, and stores
 * it. LoadingTipManager keeps tips in a list for random picks, SkillManager keys skills by id, and
 * SoundsManager keys sound entries by url and also hands out audio clips by name.
 */
using System;
using System.Collections.Generic;

public class LoadingTipManager
{
	static LoadingTipManager _instance;
	List<Assets.Script.vo.LoadingTipVo> vos = new List<Assets.Script.vo.LoadingTipVo>();
	public LoadingTipManager()
	{
	}
	public static LoadingTipManager inst
	{
		get
		{
			if(_instance == null)
			{
				_instance = new LoadingTipManager();
			}
			return _instance;
		}
	}
	
	
	/// <summary>
	/// Tips are appended, so calling init twice leaves every tip in the list twice and makes those
	/// tips twice as likely to be picked.
	/// </summary>
	public void init(XMLList xmllist)
	{
		List<System.Xml.XmlElement> children = xmllist.getChildren();
		foreach (System.Xml.XmlElement element in children)
		{
			XML xml = new XML(element);
			Assets.Script.vo.LoadingTipVo vo = new Assets.Script.vo.LoadingTipVo();
			vo.fromXML(xml);
			vos.Add(vo);
		}
	}
	public Assets.Script.vo.LoadingTipVo getVoRandom()
	{
		// The integer overload of Random.Range excludes its upper bound, so with three tips the
		// index is 0, 1 or 2. With no tips it returns 0, which fails the check below, so the index
		// is logged and null is returned.
		int index = UnityEngine.Random.Range(0, vos.Count);
		if(index >=0 && index < vos.Count)
		{
			return vos[index];
		}
		else
		{
            CustomLogger.LogInfo(index);
		}

		return null;
	}
}

public class SkillManager
{
    static SkillManager _instance;
    private Dictionary<uint, SkillVO> DIC = new Dictionary<uint, SkillVO>();
	public SkillManager()
	{
	}
    public static SkillManager inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkillManager();
            }
            return _instance;
        }
    }
    public void init(XMLList xmllist)
    {
        List<System.Xml.XmlElement> children = xmllist.getChildren();
        foreach (System.Xml.XmlElement element in children)
        {
            XML xml = new XML(element);
            SkillVO vo = new SkillVO();
            vo.fromXML(xml);
            // Dictionary.Add throws ArgumentException on a repeated id, so a duplicate skill stops
            // the load. The cast to uint matches the key type that getSkill looks up.
            DIC.Add((uint)vo.id, vo);
        }
    }
    public SkillVO getSkill(uint id)
    {
        SkillVO vo = null;
        if (DIC.ContainsKey(id))
        {
            vo = DIC[id];
        }
        return vo;
    }
}

public class SoundsManager{
    public static SoundsManager _instance;
    private Dictionary<string, SoundVo> sounds = new Dictionary<string, SoundVo>();
    private Dictionary<string, UnityEngine.AudioClip> audios = new Dictionary<string, UnityEngine.AudioClip>();

    public SoundsManager()
    {
    }
    public static SoundsManager inst
    {
        get
        {
            if(_instance == null)
            {
                _instance = new SoundsManager();
            }
            return _instance;
        }
    }
    public void init(XMLList xmllist)
    {
        List<System.Xml.XmlElement> children = xmllist.getChildren();
        foreach (System.Xml.XmlElement element in children)
        {
            XML xml = new XML(element);
            SoundVo vo = new SoundVo();
            vo.fromXML(xml);
            // A repeated url is only logged, and the first entry read is the one kept.
            if (sounds.ContainsKey(vo.url))
            {
                CustomLogger.LogInfo("音效配置重复 id = " + vo.url);
            }
            else
            {
                sounds.Add(vo.url, vo);
            }

        }
    }

    public SoundVo getSoundVoByUrl(String url)
    {
        SoundVo vo = null;
        if (sounds.ContainsKey(url))
        {
            vo = sounds[url];
        }
        else
        {
            CustomLogger.LogInfo("没有该音效配置 " + url);
        }
        return vo;
    }

    /// <summary>
    /// A name already present in audios returns that clip; any other name gets a clip made by
    /// AssetManager.CreateAudioClip.
    /// </summary>
    public UnityEngine.AudioClip GetAudioClipByName(string name)
    {
        UnityEngine.AudioClip clip = null;
        if (!audios.ContainsKey(name))
        {
            clip = AssetManager.CreateAudioClip(name);
        }else
        {
            clip = audios[name];
        }
        return clip;
        
    }
}
