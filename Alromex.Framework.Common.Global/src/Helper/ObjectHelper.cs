/*
 * Extension methods for any value: null checks, inclusive range tests, membership, JSON
 * serialization and running an action over a sequence. The methods are independent, except that
 * the shorter IsBetween passes the default comparer to the comparer overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alromex.Framework.Common.Global.Helper
{
    public static class ObjectHelper
    {
        public static bool IsNull<T>(this T src) => src == null;

        public static bool IsNotNull<T>(this T src) => src != null;

        public static bool IsBetween<T>(this T src, T min, T max) where T : IComparable<T>
            => src.IsBetween(min, max, Comparer<T>.Default);

        public static bool IsBetween<T>(this T src, T min, T max, IComparer<T> comparer) where T : IComparable<T>
        {
            // A null comparer falls back to the default one.
            comparer = comparer ?? Comparer<T>.Default;
            // Bounds may come in either order, and both ends are inclusive: IsBetween(5, 10, 1)
            // takes the else branch and returns true.
            if (comparer.Compare(min, max) < 0)
            {
                return comparer.Compare(src, min) >= 0 && comparer.Compare(src, max) <= 0;
            }
            else
            {
                return comparer.Compare(src, max) >= 0 && comparer.Compare(src, min) <= 0;
            }
        }

        public static bool In(this object value, params object[] objects)
        {
            // Contains compares with default equality, so boxed values match by Equals: 3.In(1, 3)
            // is true.
            return objects.Contains(value);
        }

        public static string ToJson<T>(this T src,bool indent = false)
        {
            // Properties whose value is null are left out of the output.
            var setting = new Newtonsoft.Json.JsonSerializerSettings
            {
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
            };
            return Newtonsoft.Json.JsonConvert.SerializeObject(src, indent ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None, setting);
        }

        public static bool IsNullOrEmpty(this string src) => string.IsNullOrEmpty(src);

        public static void ForEach<T>(this IEnumerable<T> src, Action<T> action)
        {
            foreach (var item in src)
            {
                // The action runs in enumeration order, and an exception from it stops the loop.
                action(item);
            }
        }
    }
}
