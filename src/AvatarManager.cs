using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Avatar configuration, stored by id.
/// </summary>
public class AvatarManager
{
	private static AvatarManager _instance;
	private Dictionary<uint, AvatarVO> DIC = new Dictionary<uint, AvatarVO> ();

	public AvatarManager ()
	{
	}

	public static AvatarManager inst {
		get {
			if (_instance == null) {
				_instance = new AvatarManager ();
			}
			return _instance;
		}
	}

	public void init (XMLList xmllist)
	{
		List<XmlElement> allEles = xmllist.getChildren ();
		foreach (XmlElement ele in allEles) {
			XML xml = new XML (ele);
			AvatarVO vo = new AvatarVO ();
			vo.fromXML (xml);
			DIC.Add ((uint)vo.id, vo);
		}
	}

	/// <summary>
	/// Throws KeyNotFoundException for an avatar that is not configured.
	/// </summary>
	public AvatarVO getAvatar (uint id)
	{
		return DIC [id];
	}
}
