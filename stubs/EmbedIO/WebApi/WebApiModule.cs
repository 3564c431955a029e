// Stand-in for the EmbedIO web server library (not served for net48): the web API module. It routes a request
// (path relative to its base route, and verb) to a [Route] method of a registered controller, binds route
// and [QueryField] parameters, runs OnBeforeHandler then the method on a fresh controller, and sends the returned
// object as JSON with the status the handler set. No route for the path: 404; a route for another verb: 405.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using EmbedIO.Internal;
using EmbedIO.Routing;

namespace EmbedIO.WebApi
{
    public sealed class WebApiModule : IWebModule
    {
        private readonly List<RouteEntry> _routes = new List<RouteEntry>();

        internal WebApiModule(string baseRoute)
        {
            BaseRoute = RouteMatcher.Normalize(baseRoute);
        }

        public string BaseRoute { get; }

        public bool IsFinalHandler => true;

        /// <summary>Registers TController's [Route] methods; an instance is created per request with new TController().</summary>
        public WebApiModule WithController<TController>()
            where TController : WebApiController, new()
        {
            Func<WebApiController> factory = () => new TController();
            var methods = typeof(TController).GetMethods(BindingFlags.Public | BindingFlags.Instance);
            foreach (var method in methods)
            {
                foreach (var route in method.GetCustomAttributes<RouteAttribute>(true))
                    _routes.Add(new RouteEntry(route.Verb, route.Route, method, factory));
            }

            // literal segments before parameters when two routes could match the same path
            _routes.Sort((a, b) => b.LiteralCount.CompareTo(a.LiteralCount));
            return this;
        }

        public async Task HandleRequestAsync(IHttpContext context)
        {
            var segments = SplitPath(context.RequestedPath);
            var method = context.Request.HttpMethod;
            Dictionary<string, string> values = null;
            RouteEntry found = null;
            var pathMatched = false;
            var allowed = new List<string>();

            foreach (var route in _routes)
            {
                var routeValues = route.Match(segments);
                if (routeValues == null) continue;
                pathMatched = true;
                if (route.Accepts(method))
                {
                    found = route;
                    values = routeValues;
                    break;
                }

                allowed.Add(route.Verb.ToString().ToUpperInvariant());
            }

            if (found == null)
            {
                if (!pathMatched) throw HttpException.NotFound();
                context.Response.Headers["Allow"] = string.Join(", ", allowed.Distinct());
                throw new HttpException(405);
            }

            await InvokeAsync(found, context, values).ConfigureAwait(false);
        }

        private static async Task InvokeAsync(RouteEntry route, IHttpContext context, Dictionary<string, string> values)
        {
            var controller = route.Factory();
            controller.HttpContext = context;
            try
            {
                controller.RunBeforeHandler();
                var arguments = Bind(route.Method, context, values);

                object returned;
                try
                {
                    returned = route.Method.Invoke(controller, arguments);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }

                var hasResult = route.Method.ReturnType != typeof(void);
                if (returned is Task task)
                {
                    await task.ConfigureAwait(false);
                    var returnType = route.Method.ReturnType;
                    hasResult = returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>);
                    returned = hasResult ? returnType.GetProperty("Result").GetValue(task) : null;
                }

                // a body already sent (SendDataAsync, OpenResponseStream) wins over the returned value
                if (context.Response is HttpResponseImpl response && response.IsStarted)
                {
                    response.Complete();
                    return;
                }

                if (!hasResult || returned is Task)
                {
                    context.OpenResponseStream().Dispose();
                    return;
                }

                await context.SendDataAsync(returned).ConfigureAwait(false);
            }
            finally
            {
                (controller as IDisposable)?.Dispose();
            }
        }

        private static object[] Bind(MethodInfo method, IHttpContext context, Dictionary<string, string> values)
        {
            var parameters = method.GetParameters();
            var arguments = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                var queryField = parameter.GetCustomAttribute<QueryFieldAttribute>();
                string text;
                if (queryField != null)
                {
                    text = context.Request.QueryString[queryField.FieldName ?? parameter.Name];
                }
                else if (!values.TryGetValue(parameter.Name, out text))
                {
                    text = null;
                }

                arguments[i] = text == null ? DefaultOf(parameter) : Convert(text, parameter);
            }

            return arguments;
        }

        private static object Convert(string text, ParameterInfo parameter)
        {
            var type = Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType;
            if (type == typeof(string)) return text;
            if (text.Length == 0) return DefaultOf(parameter);
            try
            {
                if (type.IsEnum) return Enum.Parse(type, text, true);
                if (typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException
                                       || ex is InvalidCastException || ex is NotSupportedException)
            {
                throw HttpException.BadRequest($"Cannot convert '{text}' for parameter '{parameter.Name}'.");
            }
        }

        private static object DefaultOf(ParameterInfo parameter)
        {
            if (parameter.HasDefaultValue) return parameter.DefaultValue;
            return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
        }

        private static string[] SplitPath(string path)
            => (path ?? "/").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

        private sealed class RouteEntry
        {
            private readonly string[] _segments;
            private readonly string[] _parameterNames;

            public RouteEntry(HttpVerbs verb, string template, MethodInfo method, Func<WebApiController> factory)
            {
                Verb = verb;
                Method = method;
                Factory = factory;
                _segments = SplitPath(template);
                // A segment counts as a parameter only when the whole segment is {name}. An
                // optional parameter such as {id?} is kept under the name "id?", and its segment
                // must still be present in the path. EmbedIO routes, by contrast, let an optional
                // parameter be left out of the path.
                _parameterNames = _segments
                    .Select(s => s.Length > 2 && s[0] == '{' && s[s.Length - 1] == '}' ? s.Substring(1, s.Length - 2) : null)
                    .ToArray();
                LiteralCount = _parameterNames.Count(n => n == null);
            }

            public HttpVerbs Verb { get; }

            public MethodInfo Method { get; }

            public Func<WebApiController> Factory { get; }

            public int LiteralCount { get; }

            public bool Accepts(string httpMethod)
                => string.Equals(httpMethod, Verb.ToString(), StringComparison.OrdinalIgnoreCase)
                   || (Verb == HttpVerbs.Get && httpMethod == "HEAD");

            /// <summary>Route values by parameter name (case-insensitive), or null when the path does not match.</summary>
            public Dictionary<string, string> Match(string[] path)
            {
                if (path.Length != _segments.Length) return null;
                var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < path.Length; i++)
                {
                    if (_parameterNames[i] != null) values[_parameterNames[i]] = path[i];
                    else if (!string.Equals(path[i], _segments[i], StringComparison.Ordinal)) return null;
                }

                return values;
            }
        }
    }
}
