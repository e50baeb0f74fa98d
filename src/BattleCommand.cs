/*
 * Quick command button with a cooldown. Setting IsCd to true refills curCD from cd and disables
 * the button, and setting it to false enables it again. Update counts curCD down each frame,
 * redraws the radial fill and clears IsCd at zero. SetTeam tints the icon with the team's notice
 * color.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleCommand : MonoBehaviour
{
    public Image cdImage;
    public Image icon;
    public float cd;
    public float curCD;

    public bool isCd = false;

    public bool IsCd
    {
        get
        {
            return isCd;
        }
        set
        {
            if (value == true)
            {
                curCD = cd;
            }
            isCd = value;
            button.interactable = !value;
        }
    }

    public Button button;
    public SignType signType;

    public uint team;

    void Start()
    {
        
    }

    void Update()
    {
        if (isCd)
        {
            curCD -= Time.deltaTime;
            if (curCD <= 0)
            {
                curCD = 0;
                IsCd = false;
            }

            UpdateCdImage();
        }
    }

    void UpdateCdImage()
    {
        // The fill runs from 1 down to 0; for example, cd 3 with 1.5 seconds left gives 0.5.
        cdImage.fillAmount = curCD / cd;
    }

    public void SetTeam(uint team)
    {
        this.team = team;
        Color color = GameDictionary.GetNoticeColorByTeam(team);
        icon.color = color;
    }

    public void SetCd(float cd)
    {
        this.cd = cd;
    }
}
