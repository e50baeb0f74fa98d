/*
 * Holds the globalSetting section as string pairs, mapping each ID to its param. The typed getters
 * convert the value on every read. A missing key is logged and returns an empty string or 0.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

/// <summary>
/// 全局设置
/// </summary>
public class GlobalSettingManager
{
	private static GlobalSettingManager _instance;
	private Dictionary<string, string> setting = new Dictionary<string, string> ();

	public GlobalSettingManager ()
	{
	}

	public static GlobalSettingManager inst {
		get {
			if (_instance == null) {
				_instance = new GlobalSettingManager ();
			}
			return _instance;
		}
	}

	public void init (XMLList xmllist)
	{
		List<XmlElement> allEles = xmllist.getChildren ();
		foreach (XmlElement ele in allEles) {
			XML xml = new XML (ele);
			string ID = xml.getString ("ID");
			string param = xml.getString ("param");
			// Dictionary.Add throws on a duplicate ID, so an ID repeated in the XML, or a second
			// init call, fails.
			setting.Add (ID, param);
		}
	}

	public string GetStringValueByKey (string key)
	{
		if (setting.ContainsKey (key)) {
			return setting [key];
		}
		CustomLogger.LogInfo ("Setting value not found：>>>" + key);
		return string.Empty;
	}

	public int GetIntValueByKey (string key)
	{
		if (setting.ContainsKey (key)) {
			// A param that is not a number makes Convert.ToInt32 throw. A missing key gives 0, the
			// same as a stored 0.
			return Convert.ToInt32 (setting [key]);
		}
		CustomLogger.LogInfo ("Setting value not found：>>>" + key);
		return 0;
	}

	public float GetFloatValueByKey (string key)
	{
		if (setting.ContainsKey (key)) {
			// Convert.ToSingle parses with the current culture.
			return Convert.ToSingle (setting [key]);
		}
		CustomLogger.LogInfo ("Setting value not found：>>>" + key);
		return 0;
	}
}
