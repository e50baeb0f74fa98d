// Stand-in for EasyTouch (HedgehogTeam): the device's touches, raised by the player's `tap X Y`.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 startPosition;
    }

    public class EasyTouch : MonoBehaviour
    {
        public delegate void TouchStartHandler(Gesture gesture);

        public static event TouchStartHandler On_TouchStart;

        // A finger touching the screen at (x, y) in pixels.
        public static void Tap(float x, float y)
        {
            TouchStartHandler handler = On_TouchStart;
            if (handler != null)
            {
                Gesture gesture = new Gesture();
                gesture.startPosition = new Vector2(x, y);
                handler(gesture);
            }
        }
    }
}
