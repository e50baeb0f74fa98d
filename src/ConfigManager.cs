using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Config tables kept apart from the settings file: the Resources text asset named after the table
/// (e.g. "items"), whose root element has the table's name and one row element per record. A table
/// is parsed on its first use.
/// </summary>
public class ConfigManager
{
    private static ConfigManager _instance;
    private Dictionary<string, IList> tables = new Dictionary<string, IList>();

    public static ConfigManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigManager();
            }
            return _instance;
        }
    }

    public List<ItemVO> Items
    {
        get
        {
            return ListConfigs<ItemVO>("items");
        }
    }

    /// <summary>
    /// Returns null when no row has that primary key.
    /// </summary>
    public T FetchConfigByPK<T>(string table, int pk) where T : BaseVO, new()
    {
        return ListConfigs<T>(table).Find(x => x.PrimeryKey == pk);
    }

    public List<T> ListConfigs<T>(string table) where T : BaseVO, new()
    {
        if (!tables.ContainsKey(table))
        {
            List<T> list = new List<T>();
            XMLList xmllist = new XMLList(AssetManager.CreateSettings(table).text, table);
            List<XmlElement> allEles = xmllist.getChildren();
            foreach (XmlElement ele in allEles)
            {
                T vo = new T();
                vo.fromXML(new XML(ele));
                list.Add(vo);
            }
            tables.Add(table, list);
        }
        return (List<T>)tables[table];
    }
}
