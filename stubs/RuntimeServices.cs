// Replacement for Boo's late-bound runtime helpers (Boo.Lang.Runtime.RuntimeServices), which the
// compiled UnityScript in src/ calls. Written from those callers; does the work by reflection.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>The string followed by the value's text: how the HUD turns numbers into text.</summary>
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            if (IsNumber(value) && toType.IsPrimitive)
                return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            throw new InvalidCastException(value.GetType() + " can't be coerced to " + toType);
        }

        public static bool ToBool(object value)
        {
            if (value == null)
                return false;
            if (value is bool b)
                return b;
            if (IsNumber(value))
                return Convert.ToDouble(value) != 0;
            return !(value is string s) || s.Length > 0;
        }

        public static float UnboxSingle(object value)
        {
            return Convert.ToSingle(value, CultureInfo.InvariantCulture);
        }

        /// <summary>An operator on two boxed numbers; the result is a float where either side is one.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (!IsNumber(lhs) || !IsNumber(rhs))
                throw new MissingMethodException(lhs?.GetType().Name, operatorName);
            if (lhs is float || lhs is double || rhs is float || rhs is double)
            {
                float a = UnboxSingle(lhs), b = UnboxSingle(rhs);
                switch (operatorName)
                {
                    case "op_GreaterThan": return a > b;
                    case "op_Addition": return a + b;
                    case "op_Subtraction": return a - b;
                    case "op_Multiply": return a * b;
                }
            }
            else
            {
                long a = Convert.ToInt64(lhs), b = Convert.ToInt64(rhs);
                switch (operatorName)
                {
                    case "op_GreaterThan": return a > b;
                    case "op_Addition": return checked((int)(a + b));
                    case "op_Subtraction": return checked((int)(a - b));
                    case "op_Multiply": return checked((int)(a * b));
                }
            }
            throw new MissingMethodException(lhs.GetType().Name, operatorName);
        }

        /// <summary>Calls the method that the arguments fit: a static one where the target is a Type.</summary>
        public static object Invoke(object target, string name, object[] args)
        {
            Type type = target as Type ?? target.GetType();
            BindingFlags flags = BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo method = type.GetMethods(flags)
                .Where(m => m.Name == name && Fits(m.GetParameters(), args))
                .OrderByDescending(m => m.GetParameters().Where((p, i) => args[i] != null && p.ParameterType == args[i].GetType()).Count())
                .FirstOrDefault();
            if (method == null)
                throw new MissingMethodException(type.FullName, name);
            object[] values = method.GetParameters().Select((p, i) => Coerce(args[i], p.ParameterType)).ToArray();
            try
            {
                return method.Invoke(target is Type ? null : target, values);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
                throw;
            }
        }

        static bool Fits(ParameterInfo[] parameters, object[] args)
        {
            return parameters.Length == args.Length && parameters.Select(p => p.ParameterType).Zip(args, (t, a) =>
                a == null ? !t.IsValueType : t.IsInstanceOfType(a) || (IsNumber(a) && t.IsPrimitive)).All(fit => fit);
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is float || value is double || value is long || value is short || value is byte;
        }
    }
}
