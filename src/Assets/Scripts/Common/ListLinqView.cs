/*
 * Extends ListView with a ToArray that copies each item of Context into a new array sized by
 * Count, casting each item to T.
 */
using System;

namespace Assets.Scripts.Common
{
    /// <typeparam name="T">The element type.</typeparam>
    public class ListLinqView<T> : ListView<T>
    {
        public ListLinqView()
        {
        }

        public T[] ToArray()
        {
            T[] array = new T[this.Count];
            // Throws when Count is smaller than Context.Count, so the two must agree.
            if (array.Length < this.Context.Count)
            {
                throw new System.ArgumentException("Input array has not enough size.");
            }
            for (int i = 0; i < this.Context.Count; i++)
                array[i] = (T)Context[i];

            return array;
        }
    }
}
