/*
 * Validator contract: IsValid gives a verdict on an entity, and BrokenRules lists each rule the
 * entity fails.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Console.ViewModel.Validations.Validator
{
    public interface IValidator<T>
    {
        bool IsValid(T entity);

        IEnumerable<BrokenRule> BrokenRules(T entity);
    }
}
