/// <summary>
/// Holds a url with loop, 3D, interrupt, only-me and volume settings, set either from a url alone
/// or by fromXML. PrimeryKey always returns 0 and ignores writes, so all SoundVo records compare
/// equal when sorted. volume starts at 1 but fromXML sets it to 0 when the attribute is missing.
/// </summary>
public class SoundVo : BaseVO
{
    /** 资源地址  */
    public string url;
    /** 音频是否循环 1为循环  */
    public bool isloop;
    /** 音频是否3D 1为3D声音  */
    public float is3d;
    /** 音频是否可打断  */
    public bool isinterrupt;
    /** 音频是否可只让自己听到  */
    public bool isonlyme;
    /** 音量  */
    public float volume = 1.0f;

    public SoundVo()
    {
    }

    public SoundVo(string url)
    {
        this.url = url;
    }

    public override int PrimeryKey
    {
        get
        {
            return 0;
        }
        set
        {
        }
    }

    public override void fromXML(XML x)
    {
        this.url = x.getString("url");
        this.is3d = x.getFloat("is3d");
        this.isloop = x.getBool("isloop");
        this.isinterrupt = x.getBool("isinterrupt");
        this.isonlyme = x.getBool("isonlyme");
        this.volume = x.getFloat("volume");
    }
}
