/*
 * Declares an attribute class that has no members and no usage restrictions.
 */
using System;

namespace Assets.Scripts.Common
{
    public class AutoRegisterAttribute : Attribute
    {
    }
}
