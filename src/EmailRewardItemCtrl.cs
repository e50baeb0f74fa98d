using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds no state or behaviour of its own; Start and Update do nothing.
/// </summary>
public class EmailRewardItemCtrl : MonoBehaviour {

	public EmailRewardItemCtrl () {
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
