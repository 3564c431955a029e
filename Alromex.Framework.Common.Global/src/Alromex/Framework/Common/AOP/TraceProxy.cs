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
        /// rethrown. Reflection wraps a target's exception in TargetInvocationException; the
        /// target's own exception is what gets logged and returned.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var methodCall = msg as IMethodCallMessage;
            var methodInfo = methodCall?.MethodBase as System.Reflection.MethodInfo;

            Log($"Before Executing '{methodCall?.MethodName}' in {methodInfo?.DeclaringType?.FullName}");
            try
            {
                // Every argument is passed to the target, which fills in the ref and out ones.
                var args = methodCall.Args;
                var result = methodInfo?.Invoke(_decorated, args);
                Log($"After Executing '{methodCall?.MethodName}' in {methodInfo?.DeclaringType?.FullName}");
                // The ReturnMessage carries the arguments back, so the caller gets its ref and out
                // values, and passes back the caller's LogicalCallContext.
                return new ReturnMessage(result, args, args.Length,
                    methodCall?.LogicalCallContext, methodCall);
            }
            catch (Exception caught)
            {
                var ex = caught is System.Reflection.TargetInvocationException && caught.InnerException != null ? caught.InnerException : caught;
                Log(string.Format("Exception {0} Executing '{1}' in {2}", ex, methodCall?.MethodName, methodInfo?.DeclaringType?.FullName));
                return new ReturnMessage(ex, methodCall);
            }
        }
    }
}
