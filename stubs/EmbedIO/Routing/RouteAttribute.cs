// Stand-in for the EmbedIO web server library (not served for net48): [Route(verb, template)] on controller methods.
// Template segments "{name}" match one path segment and bind by name to a string or int parameter.
using System;

namespace EmbedIO.Routing
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public sealed class RouteAttribute : Attribute
    {
        public RouteAttribute(HttpVerbs verb, string route)
        {
            if (route == null) throw new ArgumentNullException(nameof(route));
            Verb = verb;
            Route = route;
        }

        public HttpVerbs Verb { get; }

        /// <summary>Relative to the web API module's base route, e.g. "/patient/{patientId}/memo".</summary>
        public string Route { get; }
    }
}
