/*
 * Level table from the level section, keyed by level number.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

public class LevelManager
{
	private static LevelManager _instance;
	private Dictionary<uint, LevelVO> DIC = new Dictionary<uint, LevelVO> ();

	public LevelManager ()
	{
	}

	public static LevelManager inst {
		get {
			if (_instance == null) {
				_instance = new LevelManager ();
			}
			return _instance;
		}
	}

	public void init (XMLList xmllist)
	{
		List<XmlElement> allEles = xmllist.getChildren ();
		foreach (XmlElement ele in allEles) {
			XML xml = new XML (ele);
			LevelVO vo = new LevelVO ();
			vo.fromXML (xml);
			// A duplicate level number makes Dictionary.Add throw.
			DIC.Add ((uint)vo.level, vo);
		}
	}

	public LevelVO getLevel (uint level)
	{
		// Throws KeyNotFoundException for a level that was not loaded.
		return DIC [level];
	}
}
