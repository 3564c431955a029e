// Stand-in for the EmbedIO web server library (not served for net48): the base of the project's controllers.
// A new instance is made for each request; OnBeforeHandler runs before the routed method.
using System.Security.Principal;

namespace EmbedIO.WebApi
{
    public abstract class WebApiController
    {
        /// <summary>The current request's context (set before OnBeforeHandler runs).</summary>
        public IHttpContext HttpContext { get; internal set; }

        public IHttpRequest Request => HttpContext?.Request;

        public IHttpResponse Response => HttpContext?.Response;

        /// <summary>
        /// Runs before the routed method of every matched route. Throwing an HttpException ends the request with
        /// that status; returning normally runs the method (even if this set a status or sent a body).
        /// </summary>
        protected virtual void OnBeforeHandler()
        {
        }

        internal void RunBeforeHandler() => OnBeforeHandler();
    }
}
