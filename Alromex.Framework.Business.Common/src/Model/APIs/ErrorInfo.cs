/*
 * The code and message that Error.Failure wraps inside an Error.
 */
namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class ErrorInfo
    {
        public int errorCode { get; set; }
        public string message { get; set; }
    }
}
