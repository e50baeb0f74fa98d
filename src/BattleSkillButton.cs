/*
 * Upgrade button for one skill. UpdateSkillLevel shows the icon for the given level together with
 * the upgrade mark, or shows the max mark once the level equals the number of icons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleSkillButton : MonoBehaviour
{
    public List<Sprite> skillIcons = new List<Sprite>();

    public Image icon;

    public GameObject maxSprite;

    public GameObject upgrade;

    public const uint maxLevel = 3;

    public Animator animator;

    bool isMax = false;
	
	// Use this for initialization
	void Start () 
	{
		
	}

    public bool IsMax
    {
        get
        {
            return isMax;
        }
    }
	// Update is called once per frame
	void Update () 
	{
		
	}

    public void UpdateSkillLevel(uint lv)
    {
        // With three icons, levels 0 to 2 pick an icon and level 3 is the maximum.
        isMax = lv == skillIcons.Count;
        if(isMax)
        {
            upgrade.SetActive(false);
            maxSprite.SetActive(true);
            // The animator bool is written only when it changes.
            if(animator.GetBool("isShow"))
            {
                animator.SetBool("isShow", false);
            }
        }
        else
        {
            icon.sprite = skillIcons[(int)lv];
            upgrade.SetActive(true);
            maxSprite.SetActive(false);
            if (!animator.GetBool("isShow"))
            {
                animator.SetBool("isShow", true);
            }
        }
    }
}
