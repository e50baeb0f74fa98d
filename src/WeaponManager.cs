/*
 * A lazily created singleton loads weapon entries from an XMLList into a dictionary keyed by id
 * and serves lookups from it.
 */
using System.Collections.Generic;

public class WeaponManager
{
    static WeaponManager _instance;
    private Dictionary<int, WeaponVO> DIC = new Dictionary<int, WeaponVO>();
    public WeaponManager()
    {
    }
    public static WeaponManager inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WeaponManager();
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
            WeaponVO vo = new WeaponVO();
            vo.fromXML(xml);
            // A repeated weapon id makes Dictionary.Add throw ArgumentException during init.
            DIC.Add(vo.id, vo);
        }
    }
    public WeaponVO getWeapon(int id)
    {
        // An unknown id throws KeyNotFoundException here instead of returning null.
        return DIC[id];
    }
}
