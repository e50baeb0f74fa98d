using System;
using UnityEngine;

namespace cyrator
{
    /// <summary>
    /// The map prefab's settings component, read by BattleMap when the map loads.
    /// </summary>
    public class GameSettings : MonoBehaviour
    {
        [Serializable]
        public class Settings
        {
            public Vector2 sceneSize;
        }

        public Settings settings = new Settings();
    }
}
