/*
 * Carries a code string together with its value and description.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class CodeValueModel
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
