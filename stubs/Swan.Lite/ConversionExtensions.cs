// Stand-in for the Swan.Lite library (not served for net48): the ToBoolean(this object) extension the controllers
// call on a workflow result (bool, number or text).
using System;
using System.Globalization;

namespace Swan
{
    public static class ConversionExtensions
    {
        /// <summary>
        /// true for a true bool, a non-zero number, or the text "true"/"1"/"yes"/"y"/"on" (any case, trimmed);
        /// false for everything else, null included.
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            switch (value)
            {
                case null:
                    return false;
                case bool b:
                    return b;
                case string s:
                    var text = s.Trim();
                    if (bool.TryParse(text, out var parsed)) return parsed;
                    if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var number)) return number != 0;
                    return text.Equals("yes", StringComparison.OrdinalIgnoreCase)
                           || text.Equals("y", StringComparison.OrdinalIgnoreCase)
                           || text.Equals("on", StringComparison.OrdinalIgnoreCase);
                case IConvertible convertible:
                    try { return convertible.ToDecimal(CultureInfo.InvariantCulture) != 0; }
                    catch (Exception) { return ToBoolean(convertible.ToString(CultureInfo.InvariantCulture)); }
                default:
                    return ToBoolean(value.ToString());
            }
        }
    }
}
