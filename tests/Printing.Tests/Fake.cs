using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Printing.Tests
{
    /// <summary>An interface answered by handlers keyed on member name ("get_User" for a property); other members return defaults.</summary>
    public class Fake<T> : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> _on = new Dictionary<string, Func<object[], object>>();
        public readonly List<string> Calls = new List<string>();

        public Fake() : base(typeof(T))
        {
        }

        public T Object => (T)GetTransparentProxy();

        public Fake<T> On(string member, Func<object[], object> handler)
        {
            _on[member] = handler;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(method.Name);
            object result = _on.TryGetValue(method.Name, out var handler) ? handler(call.Args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
