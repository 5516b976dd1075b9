// Stands in for Ninject's IKernel/StandardKernel: bindings of a service type to an implementation,
// a constant or a singleton, resolved with constructor injection of the bound types.
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject.Syntax;

namespace Ninject
{
    public interface IKernel : IServiceProvider
    {
        IBindingToSyntax<T> Bind<T>();

        IBindingToSyntax<T> Rebind<T>();

        object Get(Type service);
    }

    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message)
        {
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, List<Binding>> _bindings = new Dictionary<Type, List<Binding>>();

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Binding();
            lock (_bindings)
            {
                if (!_bindings.TryGetValue(typeof(T), out var list))
                    _bindings[typeof(T)] = list = new List<Binding>();
                list.Add(binding);
            }
            return new BindingBuilder<T>(binding);
        }

        public IBindingToSyntax<T> Rebind<T>()
        {
            lock (_bindings)
                _bindings.Remove(typeof(T));
            return Bind<T>();
        }

        public object GetService(Type serviceType)
        {
            return Get(serviceType);
        }

        /// <summary>
        /// A cycle among constructor dependencies recurses here until the stack overflows; Ninject
        /// detects it and throws ActivationException.
        /// </summary>
        public object Get(Type service)
        {
            var binding = FindBinding(service);
            if (binding == null)
            {
                if (!IsSelfBindable(service))
                    throw new ActivationException("Error activating " + service.Name + ": no matching bindings are available, and the type is not self-bindable.");
                return Create(service);
            }
            if (binding.IsConstant)
                return binding.Constant;
            if (!binding.Singleton)
                return Create(binding.Implementation, binding.ConstructorArguments);
            lock (binding)
                return binding.Instance ?? (binding.Instance = Create(binding.Implementation, binding.ConstructorArguments));
        }

        private Binding FindBinding(Type service)
        {
            lock (_bindings)
            {
                if (!_bindings.TryGetValue(service, out var list) || list.Count == 0)
                    return null;
                if (list.Count > 1)
                    throw new ActivationException("Error activating " + service.Name + ": more than one matching bindings are available.");
                return list[0];
            }
        }

        private bool CanResolve(Type type)
        {
            lock (_bindings)
                if (_bindings.TryGetValue(type, out var list) && list.Count > 0)
                    return true;
            return IsSelfBindable(type);
        }

        private static bool IsSelfBindable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string);
        }

        // Like Ninject, takes the public constructor with the most parameters that can all be resolved;
        // a parameter named in the binding's constructor arguments takes that value.
        private object Create(Type implementation, Dictionary<string, object> namedArguments = null)
        {
            namedArguments = namedArguments ?? new Dictionary<string, object>();
            var constructor = implementation.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => namedArguments.ContainsKey(p.Name) || p.HasDefaultValue || CanResolve(p.ParameterType)));
            if (constructor == null)
                throw new ActivationException("Error activating " + implementation.Name + ": no constructor whose parameters can all be resolved.");
            var arguments = constructor.GetParameters()
                .Select(p => namedArguments.TryGetValue(p.Name, out var value) ? value
                    : p.HasDefaultValue && !CanResolve(p.ParameterType) ? p.DefaultValue : Get(p.ParameterType))
                .ToArray();
            return constructor.Invoke(arguments);
        }

        internal class Binding
        {
            public Type Implementation;
            public object Constant;
            public bool IsConstant;
            public bool Singleton;
            public object Instance;
            public Dictionary<string, object> ConstructorArguments = new Dictionary<string, object>();
        }
    }

    public static class ResolutionExtensions
    {
        public static T Get<T>(this IKernel kernel)
        {
            return (T)kernel.Get(typeof(T));
        }
    }
}
