/*
 * A control button whose look and clickability come from the Type setter. OPEN and NOT_OPEN swap
 * the sprite and allow clicks, DISABLE blocks clicks, and CD blocks clicks and starts a cooldown.
 * The cooldown length comes from global settings under cdKey. Update drains cdImage each frame,
 * and when the fill reaches zero SetFillAmount sets Type back to OPEN. A particle click effect is
 * also played, and Update hides it once no child system is playing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CustomButton : MonoBehaviour
{
    bool isSkillcd = false;
    public Image cdImage;
    public Image image;
    public float cd;
    public float curCD;
    public string cdKey;
    private ControlBtnType type = ControlBtnType.NONE;
    public Sprite notOpenSprite;
    public Sprite openSprite;
    public GameObject clickEffect;
    public bool isClickEffectLoop = false;
    /// <summary>
    /// Halves the cooldown read in GetCd; it only affects the next switch into CD.
    /// </summary>
    private bool cutCD = false;

    void Awake()
    {
        clickEffect.SetActive(false);
    }

    public ControlBtnType Type
    {
        get
        {
            return type;
        }
        set
        {
            // The switch only runs on a real change, so setting CD while already in CD does not
            // restart the timer.
            if (value != type)
            {
                switch (value)
                {
                    case ControlBtnType.NONE:
                        break;
                    case ControlBtnType.NOT_OPEN:
                        GetComponent<Button>().interactable = true;
                        image.sprite = notOpenSprite;
                        break;
                    case ControlBtnType.OPEN:
                        GetComponent<Button>().interactable = true;
                        image.sprite = openSprite;
                        break;
                    case ControlBtnType.CD:
                        GetComponent<Button>().interactable = false;
                        // GetCd only reloads cd when a local player exists; otherwise the previous
                        // cd is kept.
                        GetCd();
                        curCD = cd;
                        UpdateFillAmount();
                        break;
                    case ControlBtnType.DISABLE:
                        GetComponent<Button>().interactable = false;
                        break;
                    default:
                        break;
                }
            }

            type = value;
        }
    }

    private void GetCd()
    {
        if (GameData.inst.me != null)
        {
            cd = GlobalSettingManager.inst.GetFloatValueByKey(cdKey);
            if (cutCD)
            {
                // Example: a setting of 10 becomes a 5-second cooldown.
                cd = cd * 0.5f;
            }
        }
    }

    public void PlayClickEffect()
    {
        clickEffect.SetActive(true);
        foreach (var item in clickEffect.GetComponentsInChildren<ParticleSystem>())
        {
            var main = item.main;
            // Looping follows isClickEffectLoop; StopClickEffect stops looping systems, and Update
            // hides the effect once all have finished.
            main.loop = isClickEffectLoop;
            item.Play();
        }
    }

    public void StopClickEffect()
    {
        foreach (var item in clickEffect.GetComponentsInChildren<ParticleSystem>())
        {
            var main = item.main;
            if (isClickEffectLoop)
            {
                item.Stop();
            }
            // Turning loop off lets non-looping systems end after their current cycle.
            main.loop = false;
        }
    }

    private void UpdateFillAmount()
    {
        // The fill is the share of the cooldown left: with cd 5 and curCD 2 it is 0.4.
        SetFillAmount(curCD / cd);
    }

    void Update()
    {
        if (type == ControlBtnType.CD)
        {
            // curCD can drop below zero; SetFillAmount clamps the fill to 0, which ends the
            // cooldown.
            curCD -= Time.deltaTime;
            UpdateFillAmount();
        }
        // The effect object is deactivated once none of its child particle systems is still
        // playing.
        if (clickEffect && clickEffect.activeSelf)
        {
            bool isPlay = false;
            foreach (var item in clickEffect.GetComponentsInChildren<ParticleSystem>())
            {
                if (item.isPlaying)
                {
                    isPlay = true;
                    break;
                }
            }
            if (!isPlay)
            {
                clickEffect.SetActive(false);
            }

        }
    }

    private void SetFillAmount(float amount)
    {
        if (amount >= 1)
        {
            amount = 1;
        }
        if (amount <= 0)
        {
            amount = 0;
        }
        if (cdImage)
        {
            cdImage.fillAmount = amount;
        }

        // A fill of zero ends the cooldown: going back to OPEN allows clicks again and restores
        // openSprite.
        if (amount == 0)
        {
            Type = ControlBtnType.OPEN;
        }
    }

    public bool CutCD
    {
        set { cutCD = value; }
    }
}
