/*
 * Adds a string extension method that overwrites part of a string.
 */
using System;

namespace Alromex.Framework.Common.Global.DisReg
{
    public static class Method
    {
        /// <summary>
        /// Removes up to length characters from index, clipped at the end of str, then inserts
        /// replace there. For example, "abcdef".ReplaceAt(4, 5, "XY") removes Math.Min(5, 2) = 2
        /// characters and gives "abcdXY". An index past the end makes the count negative, and
        /// Remove throws ArgumentOutOfRangeException.
        /// </summary>
        public static string ReplaceAt(this string str, int index, int length, string replace)
        {
            return str.Remove(index, Math.Min(length, str.Length - index))
                .Insert(index, replace);
        }
    }   
}
