/*
 * Loads the shipped game settings once and checks what each manager serves from them, along with
 * the XML attribute reader. Load is also called from RulesTests, so every caller in the process
 * shares one loaded state.
 */
using System.Linq;
using System.Xml;
using Xunit;

public class SettingsTests
{
    // GameSettings.init adds to the managers' dictionaries, so it may run only once per process.
    internal static void Load()
    {
        // A missing key translates to itself, so KR_KILL coming back unchanged means init has not
        // run yet.
        if (Lang.inst.trans("KR_KILL") == "KR_KILL") GameSettings.inst().init();
    }

    [Fact]
    public void ShippedSettingsReachEveryManager()
    {
        Load();
        Assert.Equal("双杀", Lang.inst.trans("KR_DOUBLE_KILL"));
        Assert.Equal("No_Such_Key", Lang.inst.trans("No_Such_Key"));
        Assert.Equal(2000, GlobalSettingManager.inst.GetIntValueByKey("winScore"));
        Assert.Equal(0.5f, GlobalSettingManager.inst.GetFloatValueByKey("flyCD"));
        Assert.Equal("300^1.1", GlobalSettingManager.inst.GetStringValueByKey("firstBigger"));
        // Missing keys give 0 for numbers and an empty string for text.
        Assert.Equal(0, GlobalSettingManager.inst.GetIntValueByKey("missing"));
        Assert.Equal("", GlobalSettingManager.inst.GetStringValueByKey("missing"));
        SoundVo walk = SoundsManager.inst.getSoundVoByUrl("walk");
        Assert.True(walk.isloop && walk.isinterrupt && !walk.isonlyme);
        Assert.Equal(1f, walk.is3d);
        Assert.Equal(0.6f, walk.volume);
        Assert.Null(SoundsManager.inst.getSoundVoByUrl("missing"));
        Assert.StartsWith("提示：", LoadingTipManager.inst.getVoRandom().key);
        AvatarVO avatar = AvatarManager.inst.getAvatar(2);
        Assert.Equal("hero_02", avatar.assetName);
        Assert.Equal(new[] { 1f, 2f, 3f }, avatar.skills);
        Assert.Equal("货币不足", ErrorCodeManager.inst.getErrorCode(2001).desc);
        // An unknown sound or error code gives null.
        Assert.Null(ErrorCodeManager.inst.getErrorCode(4242));
    }

    [Fact]
    public void XmlAttributesParseByType()
    {
        var doc = new XmlDocument();
        doc.LoadXml("<row i=\"-7\" f=\"2.5\" t=\"2\" z=\"0\" a=\"1^2.5^-3\" s=\"x y\"/>");
        var x = new XML(doc.DocumentElement);
        Assert.Equal(-7, x.getInt("i"));
        Assert.Equal(2.5f, x.getFloat("f"));
        Assert.True(x.getBool("t"));
        Assert.False(x.getBool("z"));
        // The attribute 2 reads true, but 0 and -7 both read false.
        Assert.False(x.getBool("i"));
        // Array values split on '^' into floats.
        Assert.Equal(new[] { 1f, 2.5f, -3f }, x.getArray("a"));
        Assert.Equal("x y", x.getString("s"));
        // A missing attribute gives each reader's empty value: "", 0, 0f, false or an empty array.
        Assert.Equal("", x.getString("m"));
        Assert.Equal(0, x.getInt("m"));
        Assert.Equal(0f, x.getFloat("m"));
        Assert.False(x.getBool("m"));
        Assert.Empty(x.getArray("m"));
        // An XMLList over an element with no children returns null from getChildren.
        Assert.Null(new XMLList("<a></a>", "a").getChildren());
    }

    [Fact]
    public void KillRadioPicksExactThenHighestRow()
    {
        Load();
        KillRadioManager m = KillRadioManager.inst;
        Assert.Equal(1u, m.GetKillRadioData(KillType.KILL_TYPE_FIRST_BLOOD, 1).vo.id);
        // The game asks for shut down with 99 and compares the row's threshold itself.
        KillRadioData shut = m.GetKillRadioData(KillType.KILL_TYPE_SHUT_DOWN, 99);
        // The shut-down row found for 99 has threshold 3.
        Assert.Equal(3u, shut.vo.conditionParam);
        Assert.Equal("终结", shut.vo.desc);
        // 4 kills finds the kill_spree row, and 5 kills finds the kill_unstoppable row.
        Assert.Equal("kill_spree", m.GetKillRadioData(KillType.KILL_TYPE_NORMAL, 4).vo.soundUrl);
        KillRadioData normal = m.GetKillRadioData(KillType.KILL_TYPE_NORMAL, 5);
        Assert.Equal("kill_unstoppable", normal.vo.soundUrl);
        // A repeat kill of 2 gives a row that sorts before that normal row by order.
        Assert.True(m.GetKillRadioData(KillType.KILL_TYPE_REPEAT, 2).vo.order < normal.vo.order);
    }
}
