// Stands in for Ninject's fluent binding syntax (Ninject.Syntax): To, ToConstant, InSingletonScope,
// WithConstructorArgument.
namespace Ninject.Syntax
{
    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;

        IBindingInSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T;
    }

    public interface IBindingInSyntax<T>
    {
        void InSingletonScope();

        IBindingInSyntax<T> WithConstructorArgument(string name, object value);
    }

    internal class BindingBuilder<T> : IBindingToSyntax<T>, IBindingInSyntax<T>
    {
        private readonly StandardKernel.Binding _binding;

        public BindingBuilder(StandardKernel.Binding binding)
        {
            _binding = binding;
        }

        public IBindingInSyntax<T> To<TImplementation>() where TImplementation : T
        {
            _binding.Implementation = typeof(TImplementation);
            return this;
        }

        public IBindingInSyntax<T> ToConstant<TImplementation>(TImplementation value) where TImplementation : T
        {
            _binding.Constant = value;
            _binding.IsConstant = true;
            return this;
        }

        /// <summary>
        /// Unlike Ninject, this returns nothing, so no call can chain after it.
        /// </summary>
        public void InSingletonScope()
        {
            _binding.Singleton = true;
        }

        public IBindingInSyntax<T> WithConstructorArgument(string name, object value)
        {
            _binding.ConstructorArguments[name] = value;
            return this;
        }
    }
}
