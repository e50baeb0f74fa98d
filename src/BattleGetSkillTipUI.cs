/*
 * Shows a skill description tip: UpdateDesc activates the object, sets the text and fires the play
 * trigger, and Hide deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleGetSkillTipUI : MonoBehaviour
{
    public Text tip;

    public Animator animator;


    void Start()
    {

    }

    void Update()
    {

    }

    public void UpdateDesc(string desc)
    {
        this.gameObject.SetActive(true);
        tip.text = desc;
        animator.SetTrigger("TriggerPlay");
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
