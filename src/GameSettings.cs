/*
 * Loads the settings text asset, reads the children of its settings root, and passes each section
 * as its own XMLList to the manager whose init matches the element name. Names that no case
 * handles are skipped.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

public class GameSettings
{
	private static GameSettings _instance;
	private XMLList xmlTotal;

	public GameSettings ()
	{
	}

	/// <summary>
	/// Created on first call; unlike the other managers, inst is a method here, not a property.
	/// </summary>
	public static GameSettings inst ()
	{
		if (_instance == null) {
			_instance = new GameSettings ();
		}
		return _instance;
	}

	public void init ()
	{
		TextAsset totalSetting = AssetManager.CreateSettings ("settings_ghrelease");
		xmlTotal = new XMLList (totalSetting.text, "settings");
		List<XmlElement> elements = xmlTotal.getChildren ();
		if (elements != null) {
			// The language section is loaded before the loop, so Lang is filled before any other
			// manager's init runs; the loop then skips that section.
			XmlElement lang = elements.Find (x => x.Name == "language");
			if (lang != null) {
				Lang.inst.init (new XMLList (lang.OuterXml, lang.Name));
			}

			foreach (XmlElement element in elements) {
				string root = element.Name;
				string xml = element.OuterXml;
				XMLList xmllist = new XMLList (xml, root);
				switch (root) {
				case "language":
					
					break;
				case "avatar":
					AvatarManager.inst.init (xmllist);
					break;
				case "level":
					LevelManager.inst.init (xmllist);
					break;
				case "weapon":
					WeaponManager.inst.init (xmllist);
					break;
				case "explosion":
					ExplosionManager.inst.init (xmllist);
					break;
				case "skill":
					SkillManager.inst.init (xmllist);
					break;
				case "food":
					FoodManager.inst.init (xmllist);
					break;
				case "killradio":
					KillRadioManager.inst.init (xmllist);
					break;
				case "sounds":
					SoundsManager.inst.init (xmllist);
					break;
				case "loadtips":
					LoadingTipManager.inst.init (xmllist);
					break;
				case "globalSetting":
					GlobalSettingManager.inst.init (xmllist);
					break;
				case "errorcode":
					ErrorCodeManager.inst.init (xmllist);
					break;
				default:
					break;
				}
			}
		}
	}
}
