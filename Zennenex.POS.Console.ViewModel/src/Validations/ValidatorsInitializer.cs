/*
 * Creates one order validator and one member validator and registers each against its view-model
 * type. Register must run before OrderVmValidator looks up the member validator.
 */
using Zennenex.POS.Console.ViewModel.Validations.Validator;

namespace Zennenex.POS.Console.ViewModel.Validations
{
    public class ValidatorsInitializer
    {
        public static void Register()
        {
            OrderVmValidator orderVmValidator = new OrderVmValidator();
            MemberVmValidator MemberVmValidator = new MemberVmValidator();

            Validator.Validator.RegisterValidatorFor<Order.OrderVm>(typeof(Order.OrderVm), orderVmValidator);
            Validator.Validator.RegisterValidatorFor<Member.MemberVm>(typeof(Member.MemberVm), MemberVmValidator);
        }
    }
}
