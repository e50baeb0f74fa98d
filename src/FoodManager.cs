/*
 * Builds one shared table of food configs, one FoodVO per child element of the XML list, filled by
 * its fromXML and stored under its id.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Food (dropped item) configuration, stored by id.
/// </summary>
public class FoodManager
{
	private static FoodManager _instance;
	private Dictionary<uint, FoodVO> DIC = new Dictionary<uint, FoodVO> ();

	public FoodManager ()
	{
	}

	public static FoodManager inst {
		get {
			if (_instance == null) {
				_instance = new FoodManager ();
			}
			return _instance;
		}
	}

	public void init (XMLList xmllist)
	{
		List<XmlElement> allEles = xmllist.getChildren ();
		foreach (XmlElement ele in allEles) {
			XML xml = new XML (ele);
			FoodVO vo = new FoodVO ();
			vo.fromXML (xml);
			// Dictionary.Add throws on a repeated id, so a duplicate row ends init partway.
			DIC.Add ((uint)vo.id, vo);
		}
	}
}
