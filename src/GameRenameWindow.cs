/*
 * Lets the player edit the nickname and pick a head icon. The name is capped at a weight of 14,
 * where letters and digits count 1 and every other character counts 2. OnEnable hooks OnValueInput
 * into the input field so each typed character is checked against the running weight, and
 * OnDisable unhooks it. SureRename sends the name to the server, and RenameSuccess writes it into
 * the user data and refreshes the main and detail screens.
 */
using UnityEngine;
using System;
using Client.Game.Handler;
using Pomelo.DotNetClient;
using UnityEngine.UI;

/// <summary>
/// 改名界面
/// </summary>
public class GameRenameWindow : MonoBehaviour {

    public MyHeadWindow myHead;
	public InputField input;
	public DetailManager detail;
	int CHARACTER_LIMIT = 14;
	string userName;//记录修改界面的名字
	int textWeight = 0;
	public MainManager main;
	uint headid;
	bool isChangeName;
	bool isChagneIcon;

    void OnEnable()
	{
		// characterLimit also caps the raw character count at 14, on top of the weighted check in
		// OnValueInput.
		input.characterLimit = CHARACTER_LIMIT;//一个中文等于2个英文
		input.onValidateInput += OnValueInput;
		headid = GameData.inst.CtxUser.HeadId;
    }

	void OnDisable()
	{
		input.characterLimit = CHARACTER_LIMIT;
		input.onValidateInput -=OnValueInput;
	}

	/// <summary>
	/// 选择改名头像
	/// </summary>
	public void ClickTeamHeadBtnHandler()
	{
		Hide();
		myHead.Show (true);
	}
		
	void OnValueChanged(string arg0)
	{
		string text = input.text.Substring(0,input.text.Length < (CHARACTER_LIMIT + 1)?input.text.Length:(CHARACTER_LIMIT + 1));
		input.text = SplitNameByASCII (text);//这句代码必须存在
	}
	/// <summary>
	/// 获取字符串长度（中文认为两位字符、英文和数字认为一位字符）
	/// </summary>
	/// <returns>The number by string.</returns>
	/// <param name="text">Text.</param>
	int GetNumByString (string text)
	{
		char[] chars = text.ToCharArray();
		int weight = 0;
		for (int j = 0; j < chars.Length; j++)
		{
			weight += GetNumByChar(chars[j]);
		}
		return weight;
	}
	/// <summary>
	/// 获取指定字符的长度
	/// </summary>
	/// <returns>The number by char.</returns>
	/// <param name="ch"></param>
	int GetNumByChar (char ch)
	{
		// Anything outside A-Z, a-z and 0-9 keeps the default weight of 2, including spaces and
		// punctuation. For example, "ab" followed by one Chinese character weighs 1+1+2 = 4.
		int weight = 2;
		//中文 unicode范围
		if ((ch >= 0x4e00) && (ch <= 0x9fa5))
		{
			weight = 2;
		}
		//包含A-Z
		if ((ch >= 'A') && (ch <= 'Z'))
		{
			weight = 1;
		}
		//包含a-z
		if ((ch >= 'a') && (ch <= 'z'))
		{
			weight = 1;
		} 
		//数字
		if ((ch >= '0') && (ch <= '9'))
		{
			weight = 1;
		}
		return weight;
	}

	/// <summary>
	/// 选择改名头像
	/// </summary>
	public void ChangeHeadIcon(uint id)
	{
		headid = id;
	}

	/// <summary>
	/// 规则输入  正常返回输入字符  不正常返回''
	/// </summary>
	char OnValueInput (string text, int pos, char ch)
	{
		// Returning '\0' makes the InputField drop the character. At a weight of 13, a letter
		// (weight 1) is accepted and brings the total to 14, but a Chinese character (weight 2)
		// would reach 15 and is rejected.
		textWeight = GetNumByString(text);
		if (textWeight < input.characterLimit)
		{
			int charWeight = GetNumByChar(ch);
			if (((textWeight + charWeight) <= input.characterLimit))
			{
				return ch;
			}
		}
		return '\0';
	}

	/// <summary>
	///根据Ascii截断字符串
	/// </summary>
	/// <param name="name">Name.</param>
	string SplitNameByASCII (string name)
	{
		// ASCII encoding turns every non-ASCII character into byte 63, so those characters count 2
		// and all others count 1. If the whole name fits within 14, it is returned unchanged.
		byte[] bytes = System.Text.Encoding.ASCII.GetBytes(name);
		string str = string.Empty;
		int count = 0;
		for (int i = 0; i < name.Length; i++)
		{

			if (bytes[i] == 63)
			{
				count += 2;
			}
			else
			{
				count += 1;
			}
			if (count <= CHARACTER_LIMIT)
			{
				str += name.Substring(i, 1);
			}
			else if (count > CHARACTER_LIMIT)
			{
				break;
			}
		}
		if (count <= CHARACTER_LIMIT)
			str = name;
		return str;
	}

	/// <summary>
	/// 提交修改昵称
	/// </summary>
	public void SureRename()
	{
		userName = input.text;
		// An empty name shows a tip only when the head id is unchanged; otherwise the method
		// returns without a message.
		if (userName == string.Empty)
		{
			if (headid == GameData.inst.CtxUser.HeadId)
			{
				FloatTips.inst.ShowMessage ("名字不能为空！", false);
			}
			return;
		}
		Boolean isForbidden = ForbiddenKeyWords.Contains(userName);
		if (!isForbidden){
			Client.Game.Handler.rename request = new Client.Game.Handler.rename ();
			request.Name = userName;
			Service.inst.request (Route.RENAME, request,RenameSuccess);
			return;
		}
		FloatTips.inst.ShowMessage ("名字中含有非法字符！", false);
	}

    public void Hide()
    {
        gameObject.SetActive(false);
    }

	/// <summary>
	/// 关闭界面
	/// </summary>
	public void ClickCloseBtn()
	{
        Hide();
		input.text = string.Empty;
	}
    
    public void Show()
    {
        gameObject.SetActive(true);
    }

	void RenameSuccess(Message msg)
	{
		// userName holds the value captured at submit time, because ClickCloseBtn clears the input
		// before the name is stored. A non-zero error code leaves everything unchanged.
		if (msg.errcode == 0)
		{
			ClickCloseBtn();
			//修改玩家名称成功
			GameData.inst.CtxUser.UserName = userName;
			//修改玩家本的name
			if (main)
			{
				main.UpdateUserName ();
			}
			if (detail)
			{
				detail.UpdateIconAndName ();
			}
			FloatTips.inst.ShowMessage ("改名成功！", true);
		}
	}
}
