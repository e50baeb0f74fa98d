/*
 * Shows a number string with sprites. Each GameObject slot in curNums takes the sprite for one
 * character, and slots past the string's length are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class BitmapNumber : MonoBehaviour {
    public List<Sprite> nums = new List<Sprite>();
    public List<GameObject> curNums = new List<GameObject>();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void UpdateNumber(string num)
    {
        char[] chars = num.ToArray();
        // The loop runs over the slots, not the characters, so characters beyond curNums.Count are
        // never shown.
        for(int i = 0; i < curNums.Count; ++i)
        {
            GameObject o = curNums[i];
            if(i >= chars.Length)
            {
                if (o.activeSelf)
                {
                    o.SetActive(false);
                }
            }
            else
            {
                if (!o.activeSelf)
                {
                    o.SetActive(true);
                }

                char t = chars[i];
                Sprite sp;
                // '+' maps to nums[10] and digits map to nums[0] to nums[9], so nums needs at
                // least 11 sprites. Any other character makes int.Parse throw.
                if(t == '+')
                {
                    sp = nums[10];
                }
                else
                {
                    int v = int.Parse(t + "");
                    sp = nums[v];
                }
                o.GetComponent<Image>().sprite = sp;
            }
        }
    }
}
