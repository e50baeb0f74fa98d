/*
 * Declares an empty component that Unity allows at most once per GameObject.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class UITemplate : MonoBehaviour
{
}
