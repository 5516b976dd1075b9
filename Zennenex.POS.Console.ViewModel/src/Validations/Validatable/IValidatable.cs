/*
 * An object that is checked against an IValidator of its own type. One Validate overload also
 * hands back the broken rules through an out parameter.
 */
using System.Collections.Generic;
using Zennenex.POS.Console.ViewModel.Validations.Validator;

namespace Zennenex.POS.Console.ViewModel.Validations.Validatable
{
    public interface IValidatable<T>
    {
        bool Validate(IValidator<T> validator, out IEnumerable<BrokenRule> brokenRules);

        bool Validate(IValidator<T> validator);
    }
}
