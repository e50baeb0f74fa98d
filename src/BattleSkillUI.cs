/*
 * Skill upgrade panel for three skills whose levels are packed into one level-points value, three
 * bits per skill: bits 0-2, 3-5 and 6-8. UpdateLevel and UpdateLevelPoint both rerun UpdateShow.
 * UpdateShow decodes each level, updates the buttons and the wind flags on controller, and shows
 * the panel only while unspent points remain. SelectSkill sends the upgrade request, and
 * OnSelectSkill shows the new effect text on success.
 */
using Client.Area.Handler;
using Pomelo.DotNetClient;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleSkillUI : MonoBehaviour
{
    uint level = 0;
    uint levelPoint = 0;
    public Animator animator;

    public List<BattleSkillButton> skillBtns;

    public BattleSkillUI()
    {
        skillBtns = new List<BattleSkillButton>();
    }

    void Start()
    {
        // The panel starts hidden; UpdateShow decides when it appears.
        IsShow = false;
    }

    /// <summary>
    /// Refills skillBtns from the child buttons in hierarchy order, so button i must match bit
    /// group i.
    /// </summary>
    void OnValidate()
    {
        skillBtns.Clear();
        BattleSkillButton[] buttons = this.GetComponentsInChildren<BattleSkillButton>();
        for (int i = 0; i < buttons.Length; i++)
        {
            skillBtns.Add(buttons[i]);
        }
    }

    void Update()
    {

    }

    public bool IsShow
    {
        get
        {
            return this.gameObject.activeSelf;
        }

        set
        {
            this.gameObject.SetActive(value);
        }
    }

    void OnEnable()
    {
        // Plays the appear animation each time the panel is shown.
        animator.SetTrigger("isAppear");
    }

    public void SelectSkill(int index)
    {
        if (IsShow)
        {
            BattlePlayer player = GameData.inst.me;

            if (player != null)
            {
                uint levelPoint = player.userInfo.Update.LevelPoint;
                // Shift binds tighter than &, so this is the 3-bit group for the skill; index 1
                // with levelPoint 81 gives 2.
                uint skillLevel = levelPoint >> (index * 3) & 7;  //技能点等级
                if (skillLevel >= 3)
                {
                    BattleUI.inst.UpdateSkillDesUI(Lang.inst.trans("Skill_Max_Tip"));
                }
                else
                {
                    selectSkill cmd = new selectSkill();
                    cmd.Index = (uint)index;
                    sourceBall = GameData.inst.me.userInfo.Update.BallNum;
                    Service.inst.request(Pomelo.DotNetClient.Route.SELECT_SKILL, cmd, OnSelectSkill);
                }
            }
            // Kept so OnSelectSkill can tell which skill the reply is for.
            this.index = (uint)index;
        }
    }

    public Controller controller;
    uint index;

    uint sourceBall;

    List<string> tips = new List<string>() { "Skill_1_1", "Skill_2_1" };

    List<string> cdTips = new List<string>() { "Skill_3_1", "Skill_3_2", "Skill_3_3" };

    /// <summary>
    /// Only a success reply plays the choose sound and shows the effect text.
    /// </summary>
    void OnSelectSkill(Message msg)
    {
        if (msg.errcode == 0)
        {
            string message = string.Empty;
            CustomLogger.LogInfo("选择技能成功" + index);
            uint lv = 0;
            SoundController.inst.PlayAudio("ChooseSkill", null, GameData.inst.CtxUser.UserId, true);
            switch (index)
            {
                case 0: 
                    // lv is the stored level plus one. For skill 0, the text gets the ball count
                    // lv*2+3, the same formula as BattlePlayerUI.UpdateBar, so a stored level of 1
                    // becomes 2 and shows 7.
                    lv = (levelPoint >> 0 & 7) + 1;
                    message = Lang.inst.trans(tips[(int)index]);
                    message = string.Format(message, lv * 2 + 3);      
                    break;

                case 1:
                    lv = (levelPoint >> 3 & 7) + 1;
                    message = Lang.inst.trans(tips[(int)index]);
                    message = string.Format(message, lv + 1);  
                    break;
                case 2:
                    lv = (levelPoint >> 6 & 7) + 1;
                    if (lv >= 1)
                    {
                        // The third skill's tips are listed for each new level from 1 to 3.
                        message = Lang.inst.trans(cdTips[(int)lv - 1]);
                    }
                    break;
                default:
                    break;
            }

            if (message != string.Empty)
            {
                BattleUI.inst.UpdateSkillDesUI(message);
            }
        }
    }


    public void UpdateLevelPoint(uint levelPoint)
    {
        this.levelPoint = levelPoint;
        UpdateShow();
    }

    private void UpdateShow()
    {
        uint lvup = 0;
        for (int i = 0; i < 3; i++)
        {
            // Masks and then shifts down one 3-bit group; levelPoint 81 (binary 001 010 001) gives
            // 1, 2 and 1.
            uint v = ((uint)7 << (3 * i) & this.levelPoint) >> (3 * i);
            lvup += v;
            switch (i)
            {
                case 0: //伤害 - 气球个数
                    break;

                case 1: //血量 - 气球个数
                    break;

                case 2: //风 - 风向
                    // The wind skill unlocks in steps: level 1 shows down, level 2 shows quick,
                    // and level 3 cuts the cooldown.
                    if (v >= 1)
                    {
                        controller.IsShowDown = true;
                    }
                    else
                    {
                        controller.IsShowDown = false;
                    }
                    if (v >= 2)
                    {
                        controller.IsShowQuick = true;
                    }
                    else
                    {
                        controller.IsShowQuick = false;
                    }
                    if (v >= 3)
                    {
                        controller.CutCD = true;
                    }
                    else
                    {
                        controller.CutCD = false;
                    }
                    break;

                default:
                    break;
            }

            // skillBtns must hold at least three buttons.
            skillBtns[i].UpdateSkillLevel(v);
            CustomLogger.LogInfo(string.Format("技能点为：{0} 等级为：{1} 二进制数据：{2}", i, v, Convert.ToString(v, 2)));
        }

        // Shows while points are unspent. For example, level 3 with 1 point spent gives 3 > 2, so
        // it shows; level 0 or 1 never does.
        if (level > lvup + 1)
        {
            IsShow = true;
        }
        else
        {
            IsShow = false;
        }
    }

    public void UpdateLevel(uint lv)
    {
        this.level = lv;
        UpdateShow();
    }
}
