using System;
using UnityEngine;

/// <summary>
/// Moves its object toward the target player at speed units a second; on arrival (or when the
/// target has no object) calls onEnd and removes itself. Disabled midway (its object went back to
/// the pool), it removes itself without calling onEnd.
/// </summary>
public class AutoFollowEndDestroy : MonoBehaviour
{
    public float speed;

    BattlePlayer target;
    Action onEnd;

    public void SetTarget(BattlePlayer target, Action onEnd)
    {
        this.target = target;
        this.onEnd = onEnd;
    }

    void Update()
    {
        GameObject go = target != null ? target.GameObject : null;
        if (go == null)
        {
            End();
            return;
        }
        Vector3 from = transform.position;
        Vector3 to = go.transform.position;
        float step = speed * Time.deltaTime;
        float dis = Vector3.Distance(from, to);
        if (dis <= step)
        {
            transform.position = to;
            End();
        }
        else
        {
            transform.position = from + (to - from) * (step / dis);
        }
    }

    void OnDisable()
    {
        Destroy(this);
    }

    void End()
    {
        // Destroy takes effect after this frame, so onEnd still runs first.
        Destroy(this);
        if (onEnd != null)
        {
            onEnd();
        }
    }
}
