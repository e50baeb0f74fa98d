using System;

namespace cyrator
{
    /// <summary>
    /// A "threshold^scale" setting such as "300^1.2": value1 is the score threshold, value2 the scale.
    /// An empty string is a threshold never reached with scale 1.
    /// </summary>
    public class ItemValue
    {
        public float value1 = float.MaxValue;
        public float value2 = 1;

        public ItemValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            string[] arr = value.Split('^');
            value1 = Convert.ToSingle(arr[0]);
            value2 = Convert.ToSingle(arr[1]);
        }
    }
}
