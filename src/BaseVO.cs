/*
 * Base of the config records that fromXML fills from an XML element; each exposes an int
 * PrimeryKey, and CompareTo orders records by it, placing null first and throwing
 * ArgumentException for anything that is not a BaseVO.
 */
using System;
using UnityEngine;

/// <summary>
/// vo父类，读取xml数据生成的vo文件都继承于该类
/// </summary>
public abstract class BaseVO : IComparable
{
    public abstract void fromXML(XML x);

    public abstract int PrimeryKey
    {
        get;
        set;
    }

    public int CompareTo(object obj)
    {
        if (obj == null)
        {
            return 1;
        }
        BaseVO b = obj as BaseVO;
        if (b != null)
        {           
            return PrimeryKey.CompareTo(b.PrimeryKey);
        }
        else
        {
            throw new ArgumentException("Object is not a BaseVO");
        }
    }
}
