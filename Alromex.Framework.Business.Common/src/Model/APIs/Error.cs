namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The failure result of the pen-chart and checkup workflows; error.errorCode becomes the HTTP status.
    /// </summary>
    public class Error
    {
        public ErrorInfo error { get; set; }

        public static Error Failure(int errorCode, string message)
        {
            return new Error { error = new ErrorInfo { errorCode = errorCode, message = message } };
        }
    }
}
