/*
 * Provides a static assert that only logs the message as a Unity error and lets execution continue
 * instead of throwing.
 */
using UnityEngine;

namespace Assets.Scripts.Common
{
    /// <summary>
    /// Quickly debug ability for unity.
    /// </summary>
    public abstract class DebugHelper
    {
        public static void Assert(bool bInCondition, string InErrorMessage = "")
        {
           if(!bInCondition)
            {
                Debug.LogError(InErrorMessage);
            }
        }
    }
}
