/*
 * Head-up panel for one player: name in team color, a ball bar split by divider lines, score,
 * level and experience, and a sign with a network indicator. Setting UserInfo refreshes the name
 * and the bar sprite. UpdateBar sets the ball capacity from the low bits of the level points, and
 * UpdateCurBall sets the fill; both go through UpdateEnergy, which rebuilds the dividers.
 * UpdateCurBall also raises or lowers the panel through its pivot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Script.battle.common;
using DG.Tweening;
using NetWork.Resource;

public class BattlePlayerUI : MonoBehaviour
{

    #region Public properties


    public Image energyFill;

    public Text NameLabel;

    public Transform energyContainer;

    List<GameObject> energyLines;

    float maxBall = 0;

    float curBall;

    public BitmapNumber bn;

    public GameObject scoreContainer;

    public Animator scoreController;

    public BattleMapSign sign;

    UInt32 score;


    #endregion

    public Text myLevel;
    public Image myExp;

    public int totalExp;

    public uint lv = 1;
    public uint curExp;

	/// <summary>
	/// Pivot y for each ball count from 0 to 9; a more negative value puts the panel further above
	/// its anchor point.
	/// </summary>
	List<float> heights = new List<float> () {
		-3.8f,-3.8f,-3.8f,-3.8f,
		-4.3f,-4.3f,
		-4.5f,-4.5f,
		-5f,-5f,
	};

    public List<Sprite> teamsSprite = new List<Sprite>();

    public Sprite barCut;

    PRO_UserInfo userInfo;

    bool isStart;

    public BattlePlayerUI()
    {
        energyLines = new List<GameObject>();
    }

    void Start()
    {
        HideNetWork();
    }

    void UpdateInfo()
    {
        if (NameLabel)
        {
			NameLabel.color = GameDictionary.GetColorByTeam (userInfo.Team);	
            NameLabel.text = userInfo.UserName;
        }

        if (energyFill && userInfo.Team != 0)
        {
            // Team ids start at 1 for indexing teamsSprite; a player with no team (0) keeps the sprite.
            energyFill.sprite = teamsSprite[(int)userInfo.Team - 1];
        }
    }

    public PRO_UserInfo UserInfo
    {
        get
        {
            return userInfo;
        }
        set
        {
            userInfo = value;
            UpdateInfo();
        }
    }

    void UpdateEnergy()
    {
        // Nothing is drawn until UpdateBar has set a capacity above zero.
        if (energyFill && maxBall > 0)
        {
            SetLines(energyContainer, energyLines, maxBall);
			energyFill.fillAmount = curBall / maxBall;
        }
    }

	void SetLines(Transform container, List<GameObject> lines, float max)
	{
		// There is one divider between each pair of balls, so max minus one lines; extra lines are
		// removed from the front.
		float lineCount = max-1;
		if (lineCount > lines.Count) {
			while (lineCount > lines.Count) {
				AddEnergyLine();
			}
		} else if (lineCount < lines.Count) {
			while (lineCount < lines.Count) {
				RemoveEnergyLine(0);
			}
		}

		// The bar is 162 units wide and centered, and line i sits at (i+1)*w-80. For 5 balls, w is
		// 32.4 and the lines fall at -47.6, -15.2, 17.2 and 49.6.
		float w = 162/max;

		for (int i = 0; i < lines.Count; i++) {
			GameObject go = lines [i];
			float x = i*w+1-(81-w);
			go.transform.localPosition = new Vector3(x,0);
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}

	}

    private void RemoveEnergyLine(int index)
    {
        if (energyLines.Count > index)
        {
            GameObject energyLine = energyLines[index];

            if (energyLine)
            {
                Destroy(energyLine);
                energyLine = null;
            }
            energyLines.RemoveAt(index);
        }
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    private void AddEnergyLine()
    {
        GameObject go = new GameObject("energyLine");

        Image image = go.AddComponent<Image>();
        image.sprite = barCut;

        image.SetNativeSize();

        energyLines.Add(go);

        go.transform.SetParent(energyContainer);
    }

    public void UpdateScore(uint score, bool isCreate = false)
    {


        // The add animation plays only on a real change, not when the panel is first filled in.
        if (score != this.score && isCreate == false)
        {
            scoreController.SetTrigger("add");
        }

        this.score = score;

        // Without a BitmapNumber, the score is still stored.
        if (!bn)
            return;

        bn.UpdateNumber(this.score.ToString());
    }

    public void UpdateBar(uint levelPoint)
    {
        // The low three bits hold the first skill's level; level 2 gives 2*2+3 = 7 balls.
        uint level = levelPoint & 7;

        this.maxBall = level * 2 + 3;
        CustomLogger.LogInfo("最大气球数：" + maxBall);

        UpdateEnergy();

    }
    public void UpdateCurBall(uint curBall)
    {
        this.curBall = curBall;
        UpdateEnergy();
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        RectTransform rect = this.rectTransform();
        float y = 0;
        // A count of 10 or more falls back to pivot 0.
        if (curBall < heights.Count)
        {
            y = heights[(int)curBall];
        }

        rect.pivot = new Vector2(0.5f,y);
    }

    public void UpdateExp(uint curExp)
    {

        // Without the bar, the new value is not stored either.
        if (!myExp)
            return;

        this.curExp = curExp;

        totalExp = MaxExp;

        myExp.fillAmount = (float)curExp / totalExp;

    }

    public void ShowNetWork()
    {
        if (sign)
        {
            sign.ShowNetWork();
        }
    }

    public void HideNetWork()
    {
        if (sign)
        {
            sign.HideNetWork();
        }
    }

    private int MaxExp
    {
        get
        {
            // From level 10 the requirement is int.MaxValue, so the bar stays close to empty.
            if (lv >= 10)
            {
                return int.MaxValue;
            }

            if (lv == 1)
            {
                return 202;
            }
            else
            {
                // This works out to 7.5*s*s + 74.5*s - 14 with s = lv + 1; level 2 gives s = 3 and
                // a requirement of 277.
                uint s = lv + 1;
                return Mathf.FloorToInt(7.5f * s * s + 74.5f * s + 24.5f + 2.5f - 41);
            }
        }
    }

    public void UpdateLevel(uint lv)
    {

        // Without the label, the level is not stored, so MaxExp keeps the old level.
        if (!myLevel)
            return;

        // The level is never below 1, on the label too.
        this.lv = Math.Max(lv, 1);
        myLevel.text = this.lv.ToString();          
        // Refills the experience bar against the new level's MaxExp.
        UpdateExp(curExp);
    }

    public void UpdateSign(int signType)
    {
        if (sign)
        {
            sign.UpdateSign(signType);
        }
    }

    public void HideSign()
    {
        if (sign)
        {
            sign.HideSign();
        }
    }
}
