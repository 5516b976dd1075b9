/*
 * Checks a member before an order goes out for delivery. Outside TakeAway mode, a member with no
 * address is asked, through a Yes/No dialog, whether to open the member editor, and the rule fails
 * if the user declines or the editor does not open. Because BrokenRules is an iterator, the dialog
 * appears only when the result is enumerated, and it appears again on each enumeration.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Console.ViewModel.Validations.Validator
{
    class MemberVmValidator : IValidator<Member.MemberVm>
    {
        #region IValidator<Member.MemberVm> Members

        public IEnumerable<BrokenRule> BrokenRules(Member.MemberVm entity)
        {
            BrokenRule brokenRule = null;

            // The address check applies to every console mode except TakeAway, and only when a
            // member is given.
            if (ConsoleWindowVm.Instance.ConsoleMode != ConsoleMode.TakeAway)
            {
                if (entity != null)
                {
                    // Trailing CR/LF are trimmed first, so an address of just "\r\n" counts as
                    // empty, as does a null Address.
                    if (string.IsNullOrEmpty(entity.Model.Address?.TrimEnd('\r', '\n')))
                    {
                        brokenRule = SelectMemberAddressAction(entity);
                        if (brokenRule != null)
                        {
                            yield return brokenRule;

                            yield break;
                        }
                    }
                }
            }
        }

        public bool IsValid(Member.MemberVm entity)
        {
            return !BrokenRules(entity).Any();
        }

        #endregion IValidator<Member.MemberVm> Members

        #region Private Methods

        /// <summary>
        /// Yes opens the member editor. The rule is returned when the user picks No or the editor
        /// does not open. A dialog with no result returns null, so validation passes.
        /// </summary>
        private BrokenRule SelectMemberAddressAction(Member.MemberVm entity)
        {
            BrokenRule brokenRule = new BrokenRule
            {
                Message = "این فاکتور فاقد  آدرس جهت ارسال می باشد، آیا تمایل دارید برای این  مشترک  آدرس انتخاب کنید",
                MessageBoxButton = MessageBoxButton.YesNo,
                MessageBoxImage = MessageBoxImage.Error
            };

            var result = ConsoleWindow.DialogBoxHelper.ShowDialog(MessageBoxVm.CreateErrorMessageBox(new Exception(brokenRule.Message), MessageBoxButton.YesNo));
            if (result.HasValue)
            {
                bool isOpend = false;
                if (result.Value)
                {
                    // Passing the parameter by ref lets the editor replace the local reference
                    // only; the caller's variable is unchanged.
                    isOpend = entity.OpenMemberEditor(ref entity);
                }
                if (!result.Value || !isOpend)
                {
                    return brokenRule;
                }
            }

            return null;
        }

        #endregion Private Methods
    }
}
