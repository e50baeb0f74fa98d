/*
 * One team's score panel. Start reads the win, warning and burst thresholds from global settings.
 * Setting Score refreshes the number and the progress fill toward winScore. It also updates a
 * warning object: its Animator gets Trigger 1 past the warning score and -1 past the burst score.
 * UpdateTeam swaps the fill sprite by the team id that GameData maps to.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamScoreUI : MonoBehaviour
{
    uint score = 0;
    uint rank = 0;
    uint team = 0;
    public Text text;
    public Image fill;

    public GameObject scoreWarn;
    public float winScore;
    public float winWarningScore;
    public float winBurstScore;

    public Text currentScore;
    public Image currentScoreProcess;
    public Text totalScore;
    /// <summary>
    /// Starts at int.MinValue so the first UpdateScore always sends its value to the Animator.
    /// </summary>
    public int Trigger = int.MinValue;

    void Start()
    {
        winScore = GlobalSettingManager.inst.GetIntValueByKey("winScore");
        totalScore.text = winScore.ToString();
        winWarningScore = GlobalSettingManager.inst.GetIntValueByKey("winWarningScore");
        winBurstScore = GlobalSettingManager.inst.GetIntValueByKey("winBurstScore");
        scoreWarn.SetActive(false);
    }

    public uint Score
    {
        get
        {
            return score;
        }

        set
        {
            this.score = value;
            UpdateScore();
        }
    }

    public uint Rank
    {
        get
        {
            return rank;
        }

        set
        {
            rank = value;
        }
    }

    void UpdateScore()
    {
        int trigger = 0;

        // Burst is checked first. Example: with warning 80 and burst 95, a score of 90 gives
        // trigger 1 and 96 gives -1.
        if (score >= winBurstScore)
        {
            scoreWarn.SetActive(true);
            trigger = -1;
        }
        else if (score >= winWarningScore)
        {
            scoreWarn.SetActive(true);
            trigger = 1;
        }
        else
        {
            scoreWarn.SetActive(false);
        }

        // The Animator is only updated when the trigger changes.
        if (trigger != Trigger)
        {
            Trigger = trigger;
            scoreWarn.GetComponent<Animator>().SetInteger("Trigger", trigger);
        }

        currentScore.text = score.ToString();
        // Example: a score of 45 with winScore 150 gives a fill of 0.3.
        currentScoreProcess.fillAmount = (float)score / winScore;
    }

    void Update()
    {

    }

    public void UpdateTeam(uint teamId)
    {
        teamId = GameData.inst.PopTeamId(teamId);
        // The sprite is only reloaded on a change: team 2 loads "jd_2" from "battle".
        if (teamId != team)
        {
            team = teamId;
            transform.FindChild("fill").GetComponent<Image>().sprite = AssetManager.LoadSprite("jd_" + team, "battle");
        }
    }
}
