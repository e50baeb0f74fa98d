/*
 * Minimap icon for one player. UpdatePoint, called each frame by the minimap, keeps the icon's
 * active state in step with the player's enabled flag and picks its sprite from the team and role.
 * UpdateSign shows a sign through MapSign and schedules HideSign after a delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleMapPoint : MonoBehaviour
{
    public GameObject epoint;
    public GameObject sign;

    public MapSign mapSign;

    public Image icon;

    public List<Sprite> signs;

    public Image signIcon;

    public List<Sprite> firstSigns;
    public List<Sprite> otherSigns;
    public List<Sprite> meSigns;

    private Sprite sprite;

    void Start()
    {
        ShowPoint(false);
    }

    public void ShowPoint(bool show)
    {
        epoint.SetActive(show);
    }

    public void UpdatePoint(BattlePlayer bp)
    {

        if (bp.isMe && epoint.activeInHierarchy != bp.enabled)
        {
            epoint.SetActive(true);
        }

        if (bp.enabled != gameObject.activeInHierarchy)
        {
            gameObject.SetActive(bp.enabled);
        }

        Sprite s = null;

        // The sprite lists are indexed by team minus one, so team 1 uses entry 0.
        uint team = 0;
        // In team mode, the team's first-ranked player gets the leader sprite before the
        // local-player check, so a local player who leads is shown as leader.
        if (bp.userInfo.Team != 0)
        {
            team = GameData.inst.PopTeamId(bp.userInfo.Team);
            if (bp.teamRank == 1)
            {
                s = firstSigns[(int)team - 1];
            }
            else
            {
                if (bp.uid == GameData.inst.CtxUser.UserId)
                {
                    s = meSigns[(int)team - 1];
                }
                else
                {
                    s = otherSigns[(int)team - 1];
                }
            }
        }
        else
        {
            // Without a team, the sprite depends only on whether this is the local player. The
            // local player gets the DEFAUL_MY_TEAM entry in meSigns, and others get the
            // DEFAUL_OTHER_TEAM entry in otherSigns.
            if (bp.rank == 1)
            {
                if (bp.uid == GameData.inst.CtxUser.UserId)
                {
                    team = GameDictionary.DEFAUL_MY_TEAM;
                    s = meSigns[(int)team - 1];
                }
                else
                {
                    team = GameDictionary.DEFAUL_OTHER_TEAM;
                    s = otherSigns[(int)team - 1];
                }
            }
            else
            {
                if (bp.uid == GameData.inst.CtxUser.UserId)
                {
                    team = GameDictionary.DEFAUL_MY_TEAM;
                    s = meSigns[(int)team - 1];
                }
                else
                {
                    team = GameDictionary.DEFAUL_OTHER_TEAM;
                    s = otherSigns[(int)team - 1];
                }
            }
        }


        // The sprite and native size are set only when the sprite changes, not every frame.
        if (this.sprite != s)
        {
            this.sprite = s;
            icon.sprite = sprite;
            icon.SetNativeSize();
        }

    }

    /// <summary>
    /// A previous HideSign is cancelled, so an earlier timer can't hide a newer sign too soon.
    /// </summary>
    public void UpdateSign(int signType, uint duration = 5)
    {
        CancelInvoke("HideSign");
        mapSign.UpdateSign(signType);
        // Invoke calls HideSign by name after duration seconds, 5 by default.
        this.Invoke("HideSign", duration);
    }

    public void HideSign()
    {
        mapSign.HideSign();
    }
}
