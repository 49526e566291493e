/*
 * Reflection helpers on Type that call a public static method or read a public static field by
 * name.
 */
using System;
using System.Reflection;

namespace CardPlay.Model.Primitives
{
    public static class ExtensionsToType
    {
        #region InvokeStatic Method

        public static object InvokeStatic(this Type type, string method, params object[] args)
        {
            return type.InvokeMember(method, BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, args);
        }

        #endregion

        #region GetStaticField Method

        public static T GetStaticField<T>(this Type type, string name)
        {
            // A missing field makes GetField return null, so GetValue then throws; a value that is
            // not a T fails the cast.
            return (T)type.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField).GetValue(null);
        }
        #endregion
    }
}
