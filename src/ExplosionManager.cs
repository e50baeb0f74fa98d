/*
 * Builds one shared table of explosion configs, one ExplosionVO per child element of the XML list,
 * filled by its fromXML and stored under its id.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Explosion configuration, stored by id.
/// </summary>
public class ExplosionManager
{
	private static ExplosionManager _instance;
	private Dictionary<uint, ExplosionVO> DIC = new Dictionary<uint, ExplosionVO> ();

	public ExplosionManager ()
	{
	}

	public static ExplosionManager inst {
		get {
			if (_instance == null) {
				_instance = new ExplosionManager ();
			}
			return _instance;
		}
	}

	public void init (XMLList xmllist)
	{
		List<XmlElement> allEles = xmllist.getChildren ();
		foreach (XmlElement ele in allEles) {
			XML xml = new XML (ele);
			ExplosionVO vo = new ExplosionVO ();
			vo.fromXML (xml);
			// Dictionary.Add throws on a repeated id, so a duplicate row ends init partway through
			// the list.
			DIC.Add ((uint)vo.id, vo);
		}
	}
}
