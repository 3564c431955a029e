using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Alromex.Framework.Common.AOP
{
    /// <summary>
    /// A remoting proxy that writes a trace line before and after every call to the wrapped object,
    /// and another line on failure. T must be an interface or a MarshalByRefObject for RealProxy to
    /// build a transparent proxy.
    /// </summary>
    public class TraceProxy<T> : RealProxy
    {
        private readonly T _decorated;

        /// <summary>
        /// base(typeof(T)) fixes the proxied type; calls arrive through Invoke.
        /// </summary>
        public TraceProxy(T decorated) : base(typeof(T))
        {
            _decorated = decorated;
        }

        static void Log(string msg)
        {
            LogService.Instance.Trace(msg);
        }

        /// <summary>
        /// The error path returns the exception inside a ReturnMessage, so the caller sees it
        /// rethrown. Reflection wraps a target's exception in TargetInvocationException, and that
        /// wrapper is what gets logged and returned.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var methodCall = msg as IMethodCallMessage;
            var methodInfo = methodCall?.MethodBase as System.Reflection.MethodInfo;

            Log($"Before Executing '{methodCall?.MethodName}' in {methodInfo?.DeclaringType?.FullName}");
            try
            {
                // Only the input arguments are passed to the target.
                var result = methodInfo?.Invoke(_decorated, methodCall.InArgs);
                Log($"After Executing '{methodCall?.MethodName}' in {methodInfo?.DeclaringType?.FullName}");
                // The ReturnMessage carries no out arguments (null with a count of 0) and passes
                // back the caller's LogicalCallContext.
                return new ReturnMessage(result, null, 0,
                    methodCall?.LogicalCallContext, methodCall);
            }
            catch (Exception ex)
            {
                Log(string.Format("Exception {0} Executing '{1}' in {2}", ex, methodCall?.MethodName, methodInfo?.DeclaringType?.FullName));
                return new ReturnMessage(ex, methodCall);
            }
        }
    }
}
