/*
 * Holds the kill announcement table from the killradio section and picks an entry for a kill type
 * and a count. Entries are kept by id in ID_DIC, and MAX_DIC keeps the entry with the highest
 * condition for each type. GetKillRadioData looks for an exact condition match first and falls
 * back to that highest entry.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

public class KillRadioManager
{
    private static KillRadioManager _instance;
    private Dictionary<uint, KillRadioVo> ID_DIC = new Dictionary<uint, KillRadioVo>();
    private Dictionary<uint, List<KillRadioVo>> TYPE_DIC = new Dictionary<uint, List<KillRadioVo>>();

    private Dictionary<uint, KillRadioVo> MAX_DIC = new Dictionary<uint, KillRadioVo>();

    public KillRadioManager()
    {
    }

    public static KillRadioManager inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new KillRadioManager();
            }
            return _instance;
        }
    }

    public void init(XMLList xmllist)
    {
        List<XmlElement> allEles = xmllist.getChildren();
        foreach (XmlElement ele in allEles)
        {
            XML xml = new XML(ele);
            KillRadioVo vo = new KillRadioVo();
            vo.fromXML(xml);
            // Only a strictly higher condition replaces the stored maximum, so of two equal
            // conditions the first one loaded stays.
            if (MAX_DIC.ContainsKey(vo.type))
            {
                KillRadioVo maxVo = MAX_DIC[vo.type];
                if (maxVo.conditionParam < vo.conditionParam)
                {
                    MAX_DIC[vo.type] = vo;
                }
            }
            else
            {
                MAX_DIC[vo.type] = vo;
            }

            // A duplicate id makes Dictionary.Add throw.
            ID_DIC.Add(vo.id, vo);
        }
    }

    public List<KillRadioVo> getVoListByType(KillType killType)
    {
        List<KillRadioVo> list = null;
        uint t = (uint)killType;
        if (TYPE_DIC.ContainsKey(t))
        {
            list = TYPE_DIC[t];
        }

        // With no list in TYPE_DIC, the list is rebuilt on each call by scanning ID_DIC for the
        // type; the result is not stored back.
        if (list == null)
        {
            list = new List<KillRadioVo>();
            foreach (KeyValuePair<uint, KillRadioVo> pair in ID_DIC)
            {
                if (pair.Value.type == t)
                {
                    list.Add(pair.Value);
                }
            }
        }
        else
        {
            CustomLogger.LogInfo("无法获取 killRadio type = " + t);
        }

        return list;
    }

    public KillRadioVo getVoByTypeValue(KillType type, uint value)
    {
        KillRadioVo vo = null;
        List<KillRadioVo> list = getVoListByType(type);
        // Returns the first entry whose condition equals the value, or null.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].conditionParam == value)
            {
                vo = list[i];
                break;
            }
        }

        return vo;
    }

    public KillRadioVo getMaxVoByType(KillType killType)
    {
        KillRadioVo vo = null;
        uint t = (uint)killType;
        if (MAX_DIC.ContainsKey(t))
        {
            vo = MAX_DIC[t];
        }
        return vo;
    }

    /// <summary>
    /// Example: with normal entries at conditions 2, 3 and 5, a request for 3 returns the 3 entry.
    /// A request for 7 falls back to the 5 entry, since 5 is at most 7. A request for 4 returns
    /// null, because there is no exact match and the maximum exceeds 4. Each call makes a new
    /// KillRadioData, so callers can set killer and deather on it without touching other results.
    /// </summary>
    public KillRadioData GetKillRadioData(KillType type, uint confitionParam)
    {
        KillRadioVo vo = inst.getVoByTypeValue(type, confitionParam);
        if (vo == null)
        {
            //如果没有找到， 获取配置中最高值
            KillRadioVo max = inst.getMaxVoByType(type);
            if (max != null)
            {
                if (max.conditionParam <= confitionParam)
                {
                    vo = max;
                }
            }
        }
        KillRadioData krd = null;
        if (vo != null)
        {
            krd = new KillRadioData();
            krd.vo = vo;
        }
        return krd;
    }
}
