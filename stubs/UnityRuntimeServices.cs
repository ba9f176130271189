// Replacement for UnityScript's late-bound helpers (UnityScript.Lang.UnityRuntimeServices), which the
// compiled UnityScript in src/ calls. Written from those callers; does the work by reflection.
using System;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>The value of a public property or field of the target.</summary>
        public static object GetProperty(object target, string name)
        {
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
                return property.GetValue(target);
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
                return field.GetValue(target);
            throw new MissingMemberException(type.FullName, name);
        }

        /// <summary>Calls the overload of the target's method that the arguments fit.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            return RuntimeServices.Invoke(target, name, args);
        }
    }
}
