using System;

namespace cyrator
{
    /// <summary>
    /// A "threshold^scale" setting such as "300^1.2": a score threshold and the scale it gives.
    /// An empty string is a threshold never reached with scale 1.
    /// </summary>
    public class ItemValue
    {
        public float threshold = float.MaxValue;
        public float scale = 1;

        public ItemValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            string[] arr = value.Split('^');
            threshold = Convert.ToSingle(arr[0]);
            scale = Convert.ToSingle(arr[1]);
        }
    }
}
