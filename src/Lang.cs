/*
 * Translation table from the language section, mapping key to value. A lookup of an unknown key
 * returns the key unchanged.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

public class Lang
{
    private static Lang _instance;
    private Dictionary<string, string> DIC = new Dictionary<string, string>();

    public Lang()
    {
    }

    public static Lang inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Lang();
            }
            return _instance;
        }
    }

    public void init(XMLList xmllist)
    {
        List<XmlElement> allEles = xmllist.getChildren();
        foreach (XmlElement ele in allEles)
        {
            XML xml = new XML(ele);
            string key = xml.getString("key");
            string value = xml.getString("value");
            // A duplicate key makes Dictionary.Add throw.
            DIC.Add(key, value);
        }
    }

    public string trans(string key)
    {
        string value = key;
        if (DIC.ContainsKey(key))
        {
            value = DIC[key];
        }
        return value;
    }

    public string transFormat(string key, params string[] args)
    {
        string value = trans(key);
        // String.Format throws FormatException when the text has a placeholder index beyond the
        // number of args.
        value = String.Format(value, args);
        return value;
    }
}
