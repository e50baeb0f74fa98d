/*
 * Builds a list of types when the object is constructed. It scans either one assembly or every
 * assembly loaded in the current app domain. A type is kept if it is assignable to the interface
 * type (any type passes when that is null) and it carries the attribute type. The constructor
 * stores both filter types in fields before calling CheckInAssembly, because that method reads
 * them. Any exception during the scan is logged as a Unity error and swallowed, so a failure
 * leaves a partial or empty list instead of throwing.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Assets.Scripts.Common
{
    public class ClassEnumerator
    {
        private Type AttributeType;                         // Serach with Attribute
        private Type InterfaceType;                         // Serach interface, Enum class which interface of InterfaceType
        protected ListView<Type> Results = new ListView<Type>();

        public ListView<Type> results
        {
            get
            {
                return Results;
            }
        }

        /// <summary>
        /// InAssembly is not used when bShouldCrossAssembly is true.
        /// </summary>
        public ClassEnumerator(Type InAttributeType, Type InInterfaceType, Assembly InAssembly, bool bIgnoreAbstract = true, bool bInheritAttribute = false, bool bShouldCrossAssembly = false)
        {
            AttributeType = InAttributeType;
            InterfaceType = InInterfaceType;

            try
            {
                if (bShouldCrossAssembly)
                {
                    Assembly[] res = AppDomain.CurrentDomain.GetAssemblies();

                    if (res != null)
                    {
                        for (int i = 0; i < res.Length; i++)
                        {
                            Assembly ass = res[i];
                            CheckInAssembly(ass, bIgnoreAbstract, bInheritAttribute);
                        }
                    }
                }
                else
                {
                    CheckInAssembly(InAssembly, bIgnoreAbstract, bInheritAttribute);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Error in enumerate classes :" + e.Message);
            }
        }

        protected void CheckInAssembly(Assembly InAssembly, bool bInIgnoreAbstract, bool bInInheritAttribute)
        {
            // GetTypes can throw when some types fail to load. The catch sits in the constructor,
            // outside the loop, so such a failure also stops the scan of every remaining assembly.
            Type[] classes = InAssembly.GetTypes();

            if (classes != null)
            {
                for (int i = 0; i < classes.Length; i++)
                {
                    Type type = classes[i];

                    if (InterfaceType == null || InterfaceType.IsAssignableFrom(type))
                    {
                        // With bInIgnoreAbstract false, every type passes this check. Otherwise
                        // only non-abstract types pass, which also drops interfaces and static
                        // classes, because the runtime marks both as abstract.
                        if (!bInIgnoreAbstract || (bInIgnoreAbstract && type.IsAbstract == false))
                        {
                            // The inherit flag decides whether attributes declared on base classes
                            // also count. Unlike InterfaceType, the attribute filter has no null
                            // shortcut.
                            if (type.GetCustomAttributes(AttributeType, bInInheritAttribute).Length > 0)
                            {
                                Results.Add(type);
                            }
                        }
                    }
                }
            }
        }
    }
}
