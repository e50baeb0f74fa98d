/// <summary>
/// 分享内容VO
/// </summary>
class ShareContentVO : BaseVO
{
    /** 主键 */
    public static int id = 0;

    /** 标题 */
    public string title = string.Empty;

    /** 内容 */
    public string content = string.Empty;

    /** 微信导航分享开关 */
    public bool wechatNav = false;

    /** 微博导航分享开关 */
    public bool sinaWeiboNav = false;

    /** 微博对战分享开关 */
    public bool sinaWeiboBattle = false;

    /// <summary>
    /// id is static, so every instance shares one key: the first read of a zero key turns it into
    /// 1, and setting the key on any instance changes it for all of them.
    /// </summary>
    public override int PrimeryKey
    {
        get
        {
            if (id == 0)
            {
                id++;
            }
            return id;
        }
        set
        {
            id = value;
        }
    }

    /// <summary>
    /// fromXML leaves the key untouched; each bool switch is true for an integer attribute value
    /// above zero.
    /// </summary>
    public override void fromXML(XML x)
    {
        title = x.getString("title");
        content = x.getString("content");
        wechatNav = x.getBool("wechatNav");
        sinaWeiboNav = x.getBool("sinaWeiboNav");
        sinaWeiboBattle = x.getBool("sinaWeiboBattle");
    }

}
