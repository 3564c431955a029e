/*
 * Wraps a single token string.
 */
namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class Token
    {
        public string token { get; set; }
    }
}
