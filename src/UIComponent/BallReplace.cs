using System.Collections.Generic;
using UnityEngine;

namespace UIComponent
{
    /// <summary>
    /// Balloon skin by team: skins[team - 1] is shown, the others hidden.
    /// </summary>
    public class BallReplace : MonoBehaviour
    {
        public List<GameObject> skins = new List<GameObject>();

        public void UpdateBallType(uint team)
        {
            for (int i = 0; i < skins.Count; i++)
            {
                skins[i].SetActive(i == team - 1);
            }
        }
    }
}
