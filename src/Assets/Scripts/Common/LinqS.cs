/*
 * Provides hand-written loop versions of a few LINQ operators over arrays and ListView. Each
 * returns a newly allocated array or list. Every helper except Contains returns null for a null
 * input; Contains returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Common
{
    /// <summary>
    /// Simple Linq for unity, because Linq not supported in iOS.
    /// </summary>
    public static class LinqS
    {
        public static List<string> ToStringList(string[] InStringArray)
        {
            if (InStringArray == null)
            {
                return null;
            }

            List<string> res = new List<string>(InStringArray.Length);

            for (int i = 0; i < InStringArray.Length; i++)
            {
                res.Add(InStringArray[i]);
            }

            return res;
        }

        public static string[] Skip(string[] InStringArray, int InCount)
        {
            if (InStringArray == null)
            {
                return null;
            }

            // InCount must lie between 0 and the array length, because a larger count makes this
            // length negative and the allocation throws. For example, 5 elements with InCount 2
            // give a 3-element result holding source indices 2 to 4.
            int length = InStringArray.Length - InCount;
            string[] res = new string[length];

            for (int i = InCount; i < InStringArray.Length; i++)
            {
                res[i - InCount] = InStringArray[i];
            }

            return res;
        }

        public static string[] Take(string[] InStringArray, int InCount)
        {
            if (InStringArray == null)
            {
                return null;
            }

            // The result always has InCount slots, and slots past the end of the source stay null.
            // For example, 3 elements with InCount 5 give the 3 strings followed by 2 nulls.
            string[] res = new string[InCount];

            for (int i = 0; i < InCount && i < InStringArray.Length; i++)
            {
                res[i] = InStringArray[i];
            }

            return res;
        }

        public static string[] Where(string[] InStringArray, Func<string, bool> InPredicate)
        {
            if (InStringArray == null)
            {
                return null;
            }

            // The list is pre-sized to the worst case, where every element matches. Order is kept,
            // and ToArray then trims the result to exactly the matching count.
            List<string> res = new List<string>(InStringArray.Length);

            for (int i = 0; i < InStringArray.Length; i++)
            {
                if (InPredicate(InStringArray[i]))
                {
                    res.Add(InStringArray[i]);
                }
            }

            return res.ToArray();
        }

        /// <summary>
        /// Checks if contains some specified value.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="InArray">Target will be checked.</param>
        /// <param name="InTest">Value will be checked.</param>
        /// <returns></returns>
        public static bool Contains<T>(T[] InArray, T InTest)
        {
            if (InArray == null || InArray.Length == 0)
            {
                return false;
            }

            for(int i = 0; i < InArray.Length; i++)
            {
                // object.Equals accepts null on either side and uses the element's Equals
                // override. So a null InTest matches a null entry, and value types compare by
                // value after boxing.
                if (object.Equals(InArray[i], InTest))
                {
                    return true;
                }
            }

            return false;
        }

        public static T[] ToArray<T>(ListView<T> InList)
        {
            if(InList == null)
            {
                return null;
            }

            // Copies in index order into an array sized to the list's Count.
            T[] res = new T[InList.Count];

            for(int i = 0; i < InList.Count; i++)
            {
                res[i] = InList[i];
            }

            return res;
        }
    }
}
