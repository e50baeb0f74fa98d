/*
 * Turns player input into a bitmask movement word, sends it to the server when it changes, and
 * plays it on the local player. Left/Right, Up, Down and Quick read the last sent word curCtrl,
 * set or clear bits into ctrl, and finish in CheckSendToServer. SwichControl reacts to a received
 * control word by playing button effects and starting cooldowns. Update keeps the down button's
 * state in step with whether the player is on the ground.
 */
using UnityEngine;
using System;

public class Controller : MonoBehaviour {

	private static Controller _instance;
	/// <summary>
	/// Bits: 1 left, 2 right, 4 up, 8 down, 16 quick left, 32 quick right. curCtrl is the last word
	/// applied, and ctrl is the one being built.
	/// </summary>
	private uint curCtrl = 0;
	private uint ctrl = 0;
	public bool isLeft = false;
	public bool isRight = false;
	public string skill1 = "skill1";
	public string skill2 = "skill2";
	public string skill3 = "skill3";
	public string command1 = "command1";
	public string command2 = "command2";
	public string command3 = "command3";
	public string fly = "fly";
	public string down = "down";
	public string quick = "quick";
	public string relive = "relive";
	private bool cutCd = false;
	public GameObject btnFly;
	public GameObject btnDown;
	public GameObject btnQuick;
	public GameObject attackGameobj;
	public UnityEngine.UI.Text attackText;
	public BattleCommandCtrl commandCtrl;
	public BattleSkillUI skillui;
	public BattleReviveUI reviceUI;

	private Client.Area.Handler.control msg = new Client.Area.Handler.control (); 

	private bool ctrlUp = false;
	private bool ctrlDown = false;
	private bool ctrlQuick = false;

	public static Controller inst {
		get {
			return _instance;
		}
	}

	void Awake () {
		_instance = this;	
	}

	/// <summary>
	/// Leaves NOT_OPEN and CD buttons alone. While the player is disabled, this sends an all-zero
	/// word once; after that, ctrl equals curCtrl and no further notify goes out.
	/// </summary>
	void Update () {
		BattlePlayer me = GameData.inst.me;
		if (me != null) {
			CustomButton cButton = btnDown.GetComponent<CustomButton>();
			bool isGround = me.IsGround;
			if (cButton.Type != ControlBtnType.NOT_OPEN && cButton.Type != ControlBtnType.CD) {
				if (me.IsGround) {
					cButton.Type = ControlBtnType.DISABLE;
				} else {
					cButton.Type = ControlBtnType.OPEN;
				}
			}
			if (!me.enabled) {
				ctrl = 0;
				me.Play (ctrl);
				CheckSendToServer ();
			}
		}
	}

	/// <summary>
	/// Each press uses else-if, so a frame counts as either a press or a release for the same
	/// button, never both.
	/// </summary>
	private void KeyUpdate () {
		if (Input.GetButtonDown (skill1)) {
			skillui.SelectSkill (0);
		}
		if (Input.GetButtonDown (skill2)) {
			skillui.SelectSkill (1);
		}
		if (Input.GetButtonDown (skill3)) {
			skillui.SelectSkill (2);
		}
		if (Input.GetButtonDown (command1)) {
			commandCtrl.Command (0);
		}
		if (Input.GetButtonDown (command2)) {
			commandCtrl.Command (1);
		}
		if (Input.GetButtonDown (command3)) {
			commandCtrl.Command (2);
		}
		if (Input.GetButtonDown (fly)) {
			Up ();	
		} else if (Input.GetButtonUp (fly)) {
			CancleUp ();
		}
		if (Input.GetButtonDown (down)) {
			Down ();	
		} else if (Input.GetButtonUp (down)) {
			CancleDown ();
		}
		if (Input.GetButtonDown (quick)) {
			Quick ();	
		} else if (Input.GetButtonUp (quick)) {
			CancleQuick ();
		}
		if (Input.GetButtonDown (relive)) {
			reviceUI.Revive();
		}
	}

	/// <summary>
	/// Showing the button never cuts a running cooldown short. Hiding it forces NOT_OPEN even
	/// during a cooldown.
	/// </summary>
	public bool IsShowDown {
		set { 
			CustomButton cButton = btnDown.GetComponent<CustomButton>();
			if (value) {
				if (cButton.Type != ControlBtnType.CD) {
					cButton.Type = ControlBtnType.OPEN;			
					attackGameobj.SetActive (true);
				}
			} else {
				cButton.Type = ControlBtnType.NOT_OPEN;
				attackGameobj.SetActive (false);
			}
		}
	}

	public bool IsShowQuick {
		set {
			CustomButton cButton = btnQuick.GetComponent<CustomButton>();
			if (value) {
				if (cButton.Type != ControlBtnType.CD) {
					cButton.Type = ControlBtnType.OPEN;
				}
			} else {
				cButton.Type = ControlBtnType.NOT_OPEN;
			}
		}
	}

	/// <summary>
	/// Only writes to the buttons when the value really changes.
	/// </summary>
	public bool CutCD {
		set {
			if (value != cutCd) {
				CustomButton cButtonQ = btnQuick.GetComponent<CustomButton>();
				CustomButton cButtonF = btnDown.GetComponent<CustomButton>();
				cButtonQ.CutCD = cButtonF.CutCD = value;
			}
			cutCd=value;
		}
	}

	/// <summary>
	/// Each action starts from curCtrl, not ctrl, so a change that was built but never sent cannot
	/// leak into the next word.
	/// </summary>
	public void Up () {
		ctrl = curCtrl;
		ctrl |= 4;
		CheckSendToServer ();
	}
	
	public void CancleUp () {
		ctrl = curCtrl;
		ctrl &= 0xFFFFFB;
		CheckSendToServer ();
	}

	public void Down () {
		CustomButton cButton = btnDown.GetComponent<CustomButton>();
		if (cButton.Type == ControlBtnType.OPEN) {
			ctrl = curCtrl;
			ctrl |= 8;
			CheckSendToServer ();
		}
	}
	
	public void CancleDown () {
		ctrl = curCtrl;
		ctrl &= 0xFFFFF7;
		CheckSendToServer ();
	}

	/// <summary>
	/// Left and right exclude each other. For example, curCtrl 6 (right+up) becomes 6&amp;~2=4,
	/// then 4|1=5.
	/// </summary>
	public void Left () {
		isLeft = true;
		isRight = false;
		ctrl = curCtrl;
		ctrl &= 0xFFFFFD;
		ctrl |= 1;
		CheckSendToServer ();
	}
	
	public void CancleLeft () {
		isLeft = false;
		ctrl = curCtrl;
		ctrl &= 0xFFFFFE;
		CheckSendToServer ();
	}
	
	public void Right () {
		isRight = true;
		isLeft = false;
		ctrl = curCtrl;
		ctrl &= 0xFFFFFE;
		ctrl |= 2;
		CheckSendToServer ();
	}
	
	public void CancleRight () {
		isRight = false;
		ctrl = curCtrl;
		ctrl &= 0xFFFFFD;
		CheckSendToServer ();
	}
	
	public void CancleLeftRight () {
		if (isLeft || isRight) {
			isLeft = false;
			isRight = false;
			ctrl = curCtrl;
			ctrl &= 0xFFFFFE;
			ctrl &= 0xFFFFFD;
			CheckSendToServer ();
		}
	}
	
	/// <summary>
	/// Does nothing unless the button is OPEN or a direction is held. With isLeft, bit 32 is
	/// cleared and bit 16 is set; isRight does the reverse.
	/// </summary>
	public void Quick () {
		CustomButton cButton = btnQuick.GetComponent<CustomButton>();
		if (cButton.Type == ControlBtnType.OPEN) {
			ctrl = curCtrl;
			if (isLeft) {
				ctrl &= 0xFFFFDF;
				ctrl |= 16;
			}
			if (isRight) {
				ctrl &= 0xFFFFEF;
				ctrl |= 32;
			}
			CheckSendToServer ();
		}
	}
	
	public void CancleQuick () {
		ctrl = curCtrl;
		ctrl &= 0xFFFFEF;
		ctrl &= 0xFFFFDF;
		CheckSendToServer ();
	}
	
	/// <summary>
	/// Sends only on change, but always records ctrl and replays it on the local player. Returns
	/// whether a notify went out.
	/// </summary>
	private bool CheckSendToServer () {
		bool isSend = !(ctrl == curCtrl);
		if (isSend) {
			msg.Control = ctrl;
			CustomLogger.LogInfo ("当前操作变化：" + ctrl + " 二进制数据：" + Convert.ToString ((long)ctrl, 2));
			Service.inst.notify (Pomelo.DotNetClient.Route.CONTROL, msg);
		}
		curCtrl = ctrl;
		BattlePlayer me = GameData.inst.me;
		if (me != null) {
			me.Play (ctrl);
		}
		return isSend;
	}
	
	/// <summary>
	/// Acts only on edges against the previous received word. Up toggles the effect on both rising
	/// and falling edges. Down and Quick react only on the rising edge.
	/// </summary>
	public void SwichControl (uint _ctrl) {
		bool _ctrlUp = ((_ctrl & 4) != 0);
		if (_ctrlUp != ctrlUp) {
			CustomButton cButton = btnFly.GetComponent<CustomButton>();
			if (_ctrlUp) {
				cButton.PlayClickEffect ();
			} else {
				cButton.StopClickEffect ();
			}
		}
		bool _ctrlDown = ((_ctrl & 8) != 0);
		if (_ctrlDown != ctrlDown && _ctrlDown) {
			CustomButton cButton = btnDown.GetComponent<CustomButton>();
			if (cButton.Type == ControlBtnType.OPEN) {
				cButton.PlayClickEffect ();
				cButton.Type = ControlBtnType.CD;
			}
			// Invoke looks the method up by name, so renaming CancleDown breaks this one-second
			// release. It also fires when the button was not OPEN.
			Invoke ("CancleDown", 1);
		}
		bool _ctrlQuick = ((_ctrl & 16) > 0 || ((_ctrl & 32) != 0));
		if (_ctrlQuick != ctrlQuick && _ctrlQuick) {
			CustomButton cButton = btnQuick.GetComponent<CustomButton>();
			if (cButton.Type == ControlBtnType.OPEN) {
				cButton.PlayClickEffect ();
				cButton.Type = ControlBtnType.CD;
			}
			Invoke ("CancleQuick", 1);
		}
		ctrlQuick = _ctrlQuick;
		ctrlUp = _ctrlUp;
		ctrlDown = _ctrlDown;
	}
	
	/// <summary>
	/// Reads bits 3–5 as the level and adds one. For example, 26 (11010b) &gt;&gt; 3 = 3, 3 &amp; 7
	/// = 3, so the text shows "x4".
	/// </summary>
	public void UpdateSkillLevelPoint (uint levelPoint) {
		UInt32 level = ((levelPoint >> 3) & 7);
		level = level + 1;
		UpdateAttackText (level.ToString ());
	}
	
	public void UpdateAttackText (string txt) {
		attackText.text = "x" + txt;
	}
}
