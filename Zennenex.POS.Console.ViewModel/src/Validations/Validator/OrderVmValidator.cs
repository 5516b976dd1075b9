/*
 * Checks an order before it is saved by running its checks in a fixed order and stopping at the
 * first failure. The checks are: items missing from the current menu, an empty order, finished
 * wares, inventory, member and address needs, invoices dated in the future, the minimum total for
 * tax and service, and unpaid earlier invoices. Most failures show their own message box through
 * MessageBrokenRule.ShowMessageBox before being yielded. The member checks instead ask Yes/No
 * questions and may switch the console into member selection. All this runs lazily when the
 * sequence is enumerated, so IsValid's Any triggers the dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.Sale;
using Zennenex.POS.Security.Business;
using Zennenex.POS.SettingController.Business;
using Zennenex.Utility;
using Services = Zennenex.POS.SettingController.Business.Services;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.Validations.Validator
{
    public class OrderVmValidator : IValidator<Order.OrderVm>
    {
        #region IValidator<OrderVm> Members

        /// <summary>
        /// Yields at most one rule, because every failing check yields and then breaks. The dialogs
        /// are side effects of enumeration and repeat if the sequence is enumerated again.
        /// </summary>
        public IEnumerable<BrokenRule> BrokenRules(Order.OrderVm entity)
        {
            BrokenRule brokenRule = null;

            // This step may remove items from the order after asking the user. It returns a rule
            // only when that work throws. The rule is Error/OK, so ShowMessageBox displays it.
            brokenRule = ArrangeNotAvailableFoodInCurrentMenu(entity);
            if (brokenRule != null)
            {
                MessageBrokenRule.ShowMessageBox(brokenRule);

                yield return brokenRule;

                yield break;
            }

            if (entity.Model.FactureContainers.Count == 0)
            {
                brokenRule = new BrokenRule
                {
                    Message = "برای این فاکتور محصولی انتخاب نشده است",
                    MessageBoxButton = MessageBoxButton.OK,
                    MessageBoxImage = MessageBoxImage.Error
                };
                MessageBrokenRule.ShowMessageBox(brokenRule);

                yield return brokenRule;

                yield break;
            }

            // WareService returns the subset of these ware ids that are marked finished, and both
            // branches below use that subset.
            List<int> wareIds = entity.Model.FactureContainers.Select(i => i.Ware.Id).ToList();
            var srv = new WareService(null);
            var finishedWare = srv.GetFinishedWareList(wareIds).ToList();
            // A new order, one whose Id is 0 or whose model is null, is rejected if it contains
            // any finished ware. The names are joined with ", ", so wares A and B give "A, B".
            if ((entity?.Model?.Id ?? 0) == 0)
            {
                if (finishedWare.Any())
                {
                    brokenRule = new BrokenRule
                    {
                        Message = "محصولات زیر تمام شدند:" + Environment.NewLine + @finishedWare.Select(w => w.WARE_NAME_VC).Aggregate((i, j) => i + ", " + j),
                        MessageBoxButton = MessageBoxButton.OK,
                        MessageBoxImage = MessageBoxImage.Error
                    };
                    MessageBrokenRule.ShowMessageBox(brokenRule);

                    yield return brokenRule;

                    yield break;
                }
            }
            else
            {
                List<Model.Sales.EntityModels.FactureContainer> newAdditionFactureContainers;
                // For a saved invoice, the stored version is loaded with its containers and wares.
                // Only lines whose absolute quantity grew against the stored line for the same
                // ware are checked. For example, stored 2 and now 3 counts as grown. Stored 3 and
                // now -3 does not. A ware not stored compares against 0. So keeping or lowering
                // the quantity of a finished ware passes.
                var invoiceService = Controller.GetService<IInvoiceService>();
                var invoiceDbVersion = invoiceService.GetInvoiceById(Services.CurrentSettings.CurrentUser.Session, entity.Model.Id, includeProperties: $"{nameof(FACTURE.FACTURE_CONTAINER)}.{nameof(FACTURE_CONTAINER.WARE)}");
                var increasedContainers = entity.Model.FactureContainers.Where(w => Math.Abs(w.Quantity ?? 0) > Math.Abs((invoiceDbVersion.FACTURE_CONTAINER.FirstOrDefault(o => o.WARE_ID == w.WareId)?.FACTURE_CONTAINER_WARE_QUANTITY_VC ?? 0)));
                newAdditionFactureContainers = increasedContainers.Where(o => finishedWare.Any(j =>j.WARE_ID == o.WareId)).ToList();
                if (newAdditionFactureContainers.Any())
                {
                    brokenRule = new BrokenRule
                    {
                        Message = "محصولات زیر تمام شدند:" + Environment.NewLine + newAdditionFactureContainers.Select(w => w.Ware.Name).Aggregate((i, j) => i + ", " + j) +
                                  Environment.NewLine + "امکان افزودن تعداد برای محصولات تمام شده وجود ندارد.",
                        MessageBoxButton = MessageBoxButton.OK,
                        MessageBoxImage = MessageBoxImage.Error
                    };
                    MessageBrokenRule.ShowMessageBox(brokenRule);

                    yield return brokenRule;

                    yield break;
                }
            }

            // Zennenex.POS's inventory check refuses a short ware outright; it gives no "full" warning.
            bool isFull = false;
            string basket_error;
            // Returns false when inventory cannot cover the order, with the reason in
            // basket_error. The rule is built from that reason before the result is tested.
            bool canUpdateInvoice = Invoice.WareInventoryCanUpdateInvoice(entity.Model, out basket_error);
            brokenRule = new BrokenRule
            {
                Message = basket_error,
                MessageBoxButton = MessageBoxButton.OK,
                MessageBoxImage = MessageBoxImage.Error
            };
            if (!canUpdateInvoice)
            {
                MessageBrokenRule.ShowMessageBox(brokenRule);

                yield return brokenRule;

                yield break;
            }
            else
            {
                if (isFull == true)
                {
                    var result = ConsoleWindow.DialogBoxHelper.ShowDialog(MessageBoxVm.CreateInfoMessageBox(new Exception(basket_error), MessageBoxButton.YesNo));

                    if (!result.HasValue || result.Value == false)
                    {
                        brokenRule = new BrokenRule
                        {
                            Message = basket_error,
                            MessageBoxButton = MessageBoxButton.OK,
                            MessageBoxImage = MessageBoxImage.Information
                        };
                        yield return brokenRule;

                        yield break;
                    }
                }
            }

            // The member rules apply in InBusiness mode without packing service, or in any mode
            // when the invoice is marked debit.
            if ((ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.InBusiness && !entity.OrderDetails.PackingService) || (entity.Model.IsDebit == true))
            {
                // With no member, or only the General subscription, the user is asked to pick a
                // member. Otherwise the validator registered for the member's type runs, which
                // ValidatorsInitializer sets to MemberVmValidator, and only its first rule is
                // used.
                if (entity.Member == null || entity.Member.MemberSubscriptionCode == (int)MemberSubscriptionCode.General)
                {
                    brokenRule = SelectMemberAction();
                    if (brokenRule != null)
                    {
                        yield return brokenRule;

                        yield break;
                    }
                }
                else
                {
                    brokenRule = Validator.GetValidatorFor(entity.Member).BrokenRules(entity.Member).FirstOrDefault();
                    if (brokenRule != null)
                    {
                        yield return brokenRule;

                        yield break;
                    }
                }

                // This is reached when the earlier prompt returned null. If the order still has no
                // specific member and its own Address is empty, the same prompt is shown again.
                if (entity.Member == null || entity.Member.MemberSubscriptionCode == (int)MemberSubscriptionCode.General)
                {
                    if (string.IsNullOrEmpty(entity.Address))
                    {
                        brokenRule = SelectMemberAction();
                        if (brokenRule != null)
                        {
                            yield return brokenRule;

                            yield break;
                        }
                    }
                }
            }

            // Blocks saving while any invoice is dated after the current time, as the message
            // explains.
            if (Invoice.IsExistFutureInvoice())
            {
                brokenRule = new BrokenRule
                {
                    Message = "شما یک یا چند فاکتور در آینده ثبت کرده اید" + @"
" + "جهت رفع مشکل تاریخ سرور را بررسی نموده و یا با واحد پشتیبانی شرکت نمونه تماس بگیرید",
                    MessageBoxButton = MessageBoxButton.OK,
                    MessageBoxImage = MessageBoxImage.Error
                };

                MessageBrokenRule.ShowMessageBox(brokenRule);

                yield return brokenRule;

                yield break;
            }

            // The configured threshold is read as an int. An order below it cannot carry tax or
            // service charge. For example, with a threshold of 50000 and a total of 30000, a tax
            // percent of 9 fails the check, while 0 tax and 0 service passes.
            if (Services.CurrentSettings.AdditionalPriceCondition)
            {
                var AdditionalPrice = Convert.ToInt32(Services.CurrentSettings.AdditionalPriceConditionValue);
                if (AdditionalPrice > entity.Model.TotalPrice &&
                    (entity.Model.TaxPercent > 0 || entity.Model.ServiceTaxPercent > 0))
                {
                    brokenRule = new BrokenRule
                    {
                        Message = $" کم ترین مبلغ فاکتور برای اعمال هزینه سرویس و مالیات {Services.CurrentSettings.AdditionalPriceConditionValue} ریال می باشد ",
                        MessageBoxButton = MessageBoxButton.OK,
                        MessageBoxImage = MessageBoxImage.Error
                    };

                    MessageBrokenRule.ShowMessageBox(brokenRule);

                    yield return brokenRule;

                    yield break;
                }
            }

            // When enabled, the current user cannot create an invoice until their last one is paid
            // off.
            if (Services.CurrentSettings.CreateInvoiceAfterPaidOff)
            {
                if (Invoice.IsLastInvoiceNotPaidOff(Services.CurrentSettings.CurrentUser.UserId))
                {
                    brokenRule = new BrokenRule
                    {
                        Message = "لطفا ابتدا فاکتورهای قبلی را تسویه نمایید",
                        MessageBoxButton = MessageBoxButton.OK,
                        MessageBoxImage = MessageBoxImage.Error
                    };

                    MessageBrokenRule.ShowMessageBox(brokenRule);

                    yield return brokenRule;

                    yield break;
                }
            }
        }

        /// <summary>
        /// Finds order items whose ware is in no category of the current menu and asks whether to
        /// remove them. Yes deletes each item and raises one update. No, or no answer, leaves them
        /// and returns null, so validation continues. Any exception is logged and turned into an
        /// Error/OK rule.
        /// </summary>
        private BrokenRule ArrangeNotAvailableFoodInCurrentMenu(Order.OrderVm entity)
        {
            BrokenRule result = null;

            try
            {
                var availableFoodAtCurrentMenu = GetAvailableFoodInCurrentMenu(entity);

                var invalidOfferedFoodListItem = entity.OrderItems.Where(w => !availableFoodAtCurrentMenu.Contains(w.Food.WareId)).ToList();
                if (invalidOfferedFoodListItem.Any())
                {
                    string delimiter = ", ";
                    string invalidFoodNames = invalidOfferedFoodListItem.Select(w => w.Food.FoodName)
                        .Aggregate((i, j) => i + delimiter + j);

                    var answer = ConsoleWindow.DialogBoxHelper.ShowDialog(MessageBoxVm.CreateInfoMessageBox(
                        new Exception("محصولات زیر در منوی جدید وجود ندارند. آیا از فاکتور حذف شوند؟" + Environment.NewLine + Environment.NewLine + invalidFoodNames), MessageBoxButton.YesNo));
                    if (answer.HasValue && answer.Value)
                    {
                        foreach (var item in invalidOfferedFoodListItem)
                        {
                            entity.OrderItemDeleted(item);
                        }

                        if (invalidOfferedFoodListItem.Count > 0)
                        {
                            entity.OnOrderItemUpdated();
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());

                result = new BrokenRule()
                {
                    Message = "خطایی در هنگام حذف محصولات از منوی جدید رخ داده است",
                    MessageBoxButton = MessageBoxButton.OK,
                    MessageBoxImage = MessageBoxImage.Error
                };

                return result;
            }
        }

        /// <summary>
        /// Returns the ware ids of order items that appear in some category's Wares of the
        /// console's current menu. A ware ordered twice appears twice, which does not matter to the
        /// Contains test that uses this list.
        /// </summary>
        private List<int> GetAvailableFoodInCurrentMenu(Order.OrderVm entity)
        {
            var availableCategoryAtCurrentMenu = ConsoleWindowVm.Instance.Menu.currentMenuWithWareCategory;
            List<int> availableFoodAtCurrentMenu = new List<int>();

            foreach (var item in entity.OrderItems)
            {
                if (availableCategoryAtCurrentMenu.FirstOrDefault(cat => cat.Wares.Any(w => w.Id == item.Food.WareId)) != null)
                {
                    availableFoodAtCurrentMenu.Add(item.Food.WareId);
                }
            }

            return availableFoodAtCurrentMenu;
        }

        /// <summary>
        /// Any stops at the first yielded rule, but the checks before it, with their dialogs and
        /// item removals, have already run.
        /// </summary>
        public bool IsValid(Order.OrderVm entity)
        {
            return !BrokenRules(entity).Any();
        }

        #endregion IValidator<OrderVm> Members

        #region Private Methods

        /// <summary>
        /// Yes switches the console into SelectMemberWithBasket. The rule is returned when the user
        /// says No or the console's current order, not the entity being validated, still has no
        /// member. A dialog with no result returns null.
        /// </summary>
        private BrokenRule SelectMemberAction()
        {
            BrokenRule brokenRule = new BrokenRule
            {
                Message = "این فاکتور فاقد مشترک جهت ارسال می باشد، آیا تمایل دارید برای این فاکتور مشترک انتخاب کنید",
                MessageBoxButton = MessageBoxButton.YesNo,
                MessageBoxImage = MessageBoxImage.Error
            };

            var result = ConsoleWindow.DialogBoxHelper.ShowDialog(MessageBoxVm.CreateErrorMessageBox(new Exception(brokenRule.Message), MessageBoxButton.YesNo));
            if (result.HasValue)
            {
                if (result.Value)
                {
                    ConsoleWindowVm.Instance.SetInnerActionStateMachineByConsoleActionKind(ConsoleActionKind.SelectMemberWithBasket);
                }
                if (!result.Value || ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Member == null)
                {
                    return brokenRule;
                }
            }

            return null;
        }

        #endregion Private Methods
    }
}
