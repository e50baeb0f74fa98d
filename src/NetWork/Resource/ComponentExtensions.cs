using UnityEngine;

namespace NetWork.Resource
{
    public static class ComponentExtensions
    {
        /// <summary>
        /// The RectTransform of a UI component's object.
        /// </summary>
        public static RectTransform rectTransform(this Component c)
        {
            return c.GetComponent<RectTransform>();
        }
    }
}
