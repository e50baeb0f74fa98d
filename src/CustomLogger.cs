/*
 * Thin wrapper over Unity's Debug. Info messages print with a timestamp only when
 * EnableConsolePrint is on (off by default); warnings and errors always print.
 */
using System;
using UnityEngine;

public static class CustomLogger {

	static CustomLogger() {
		EnableConsolePrint = false;
	}

	static public bool EnableConsolePrint {
		get;set;
	}

	static public void LogInfo(object obj) {
		if (EnableConsolePrint)
			Debug.Log(string.Format("[{0}] {1}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ffff"),obj));
	}

	static public void LogWarning(object obj) {
		Debug.LogWarning(obj);
	}

	static public void LogError(object obj) {
		Debug.LogError(obj);
	}

}
