/*
 * Creates default instances of types chosen at runtime, including the item type of a generic list.
 */
using System;

namespace TDM
{
    // Util class for create object reflect with type on runtime.
    public class BasicClassTypeUtil
    {
        public static object CreateObject<T>()
        {
            return BasicClassTypeUtil.CreateObject(typeof(T));
        }

        public static object CreateObject(Type type)
        {
            try
            {
                // String has no parameterless constructor, so Activator would fail; an empty
                // string is returned instead.
                if (type.ToString().Equals("System.String"))
                {
                    return String.Empty;
                }

                return Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static object CreateListItem(Type typeList)
        {
            // For List<int> this yields int and returns a boxed 0; a non-generic type has no type
            // arguments, so null is returned.
            Type[] typeItem = typeList.GetGenericArguments();

            if (typeItem == null || typeItem.Length == 0)
            {
                return null;
            }

            return BasicClassTypeUtil.CreateObject(typeItem[0]);
        }
    }
}
