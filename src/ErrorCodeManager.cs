using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Server error code texts, stored by code.
/// </summary>
public class ErrorCodeManager
{
	private static ErrorCodeManager _instance;
	private Dictionary<int, ErrorCodeVO> DIC = new Dictionary<int, ErrorCodeVO> ();

	public ErrorCodeManager ()
	{
	}

	public static ErrorCodeManager inst {
		get {
			if (_instance == null) {
				_instance = new ErrorCodeManager ();
			}
			return _instance;
		}
	}

	public void init (XMLList xmllist)
	{
		List<XmlElement> allEles = xmllist.getChildren ();
		foreach (XmlElement ele in allEles) {
			XML xml = new XML (ele);
			ErrorCodeVO vo = new ErrorCodeVO ();
			vo.fromXML (xml);
			DIC.Add (vo.key, vo);
		}
	}

	/// <summary>
	/// Returns null for a code that is not configured.
	/// </summary>
	public ErrorCodeVO getErrorCode (int key)
	{
		ErrorCodeVO vo = null;
		if (DIC.ContainsKey (key)) {
			vo = DIC [key];
		}
		return vo;
	}
}
