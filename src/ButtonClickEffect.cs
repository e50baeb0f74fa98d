/*
 * Enlarges the attached object by scaleRadio while a pointer is held on it and restores it on
 * release, playing a click sound on each press. OnEnable records the scale to return to, and
 * OnDisable puts it back, so an object disabled mid-press does not stay enlarged; with scale 1 and
 * scaleRadio 1.1 the pressed scale is 1.1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 按钮点击效果
/// </summary>
public class ButtonClickEffect : EventTrigger
{
    private Vector3 originScale;
    public float scaleRadio = 1.1f;

    private void OnEnable()
    {
        originScale = transform.localScale;
    }

    private void OnDisable()
    {
        transform.localScale = originScale;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        transform.localScale = originScale * scaleRadio;

        base.OnPointerDown(eventData);

        SoundController.inst.PlayAudio("ButtonClick", gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        transform.localScale = originScale;

        base.OnPointerUp(eventData);
    }
}
