/*
 * Loads a newline-separated word list from a Resources text asset on the first call. It then
 * reports whether the trimmed input contains any listed word as a substring.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

internal class ForbiddenKeyWords
{
    private static List<string> words = new List<string>();

    public static bool Contains(string val)
    {
        // If the asset yields no non-blank lines, the list stays empty and is reloaded on every
        // call.
        if (words.Count == 0)
        {
            string file = "forbidden-key-words";
            string[] list = ((TextAsset)Resources.Load(file)).ToString().Split('\n');
            foreach (var w in list)
            {
                if (w.Trim().Length > 0)
                {
                    words.Add(w.Trim());
                }
            }
        }
        return words.Any((x) => { return val.Trim().Contains(x); });
    }
}
