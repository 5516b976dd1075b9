using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Console.Tests
{
    /// <summary>A service interface answered in memory by handlers keyed on method name; other methods return defaults.</summary>
    public class ServiceFake<T> : RealProxy
    {
        /// <summary>
        /// Handlers are keyed by method name only, so overloads share one handler. A later On for
        /// the same name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _on = new Dictionary<string, Func<object[], object>>();

        public ServiceFake() : base(typeof(T))
        {
        }

        public T Object => (T)GetTransparentProxy();

        public ServiceFake<T> On(string method, Func<object[], object> handler)
        {
            _on[method] = handler;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            // Without a handler, value-type results get their default (0, false) and reference
            // types and void get null.
            object result = _on.TryGetValue(method.Name, out var handler) ? handler(call.Args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            // No out or ref arguments are returned, so methods using them see them unset.
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
