using System;
using System.Collections.Generic;

namespace Zennenex.POS.Console.ViewModel.Validations.Validator
{
    /// <summary>
    /// Holds one validator per view model type (filled by ValidatorsInitializer.Register) and
    /// validates an entity with the validator registered for its type.
    /// </summary>
    public static class Validator
    {
        private static readonly Dictionary<Type, object> validators = new Dictionary<Type, object>();

        public static void RegisterValidatorFor<T>(Type type, IValidator<T> validator)
        {
            validators[type] = validator;
        }

        public static IValidator<T> GetValidatorFor<T>(T entity)
        {
            return (IValidator<T>)validators[typeof(T)];
        }

        public static bool Validate<T>(T entity)
        {
            return GetValidatorFor(entity).IsValid(entity);
        }
    }
}
