using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's head icon with the name below it.
/// </summary>
public class TeamHead : MonoBehaviour
{
    public HeadIcon headIcon;
    public Text userName;

    public void UpdateHeadIcon(uint headId)
    {
        headIcon.UpdateIcon(headId);
    }

    public void UpdateName(string name)
    {
        userName.text = name;
    }
}
