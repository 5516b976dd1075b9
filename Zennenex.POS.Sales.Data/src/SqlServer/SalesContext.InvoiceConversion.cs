/*
 * Turns flat joined rows, each carrying prefixed invoice, member, address, phone, user, pager,
 * driver and container columns, into a list of Facture object graphs. The invoice columns are
 * projected into anonymous objects and de-duplicated by value, which gives one loop pass per
 * distinct invoice. In each pass, every row sharing that invoice id is gathered again to build the
 * containers, addresses and phones. The single-valued relations (member, user, pager, driver) come
 * from the first matching row only. Member, user and driver get empty placeholder objects when
 * their key column is null; pager is left unassigned.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public partial class SalesContext : BaseDbContext
    {
        /// <summary>
        /// Builds the invoices in one pass over the distinct invoice projections, re-filtering info
        /// by invoice id for each one, so the work grows with invoices times rows. An empty list
        /// gives an empty result, and a null list makes the first Select throw
        /// ArgumentNullException. Each result element is a fresh Facture whose related objects are
        /// also newly created here, apart from the containers returned by
        /// ConvertToInvoiceContainers.
        /// </summary>
        private List<Facture> ConvertToInvoices(List<CustomFactureWithRelatedEntities> info)
        {
            // Receives exactly one Facture per distinct invoice projection, added at the end of
            // each loop pass.
            var result = new List<Facture>();

            // Anonymous types compare by the values of all their properties, so Distinct collapses
            // the rows that repeat one invoice because of its joined containers, addresses or
            // phones. For example, three rows for invoice 7 with two containers and two phones
            // project to identical objects and yield a single item. If two rows with the same
            // invoice id differ in any projected column, they stay distinct and produce two
            // Facture objects with the same Id. f1RowRevision is not projected, so rows that
            // differ only in it do not split an invoice.
            foreach (var item in info.Select(f => new
            {
                f1FACTURE_ID = f.f1FACTURE_ID,
                f1BRANCH_ID = f.f1BRANCH_ID,
                f1USERS_ID = f.f1USERS_ID,
                f1MEMBER_ID = f.f1MEMBER_ID,
                f1FACTURE_DAMPING_IN = f.f1FACTURE_DAMPING_IN,
                f1FACTURE_INOUT_KIND_IN = f.f1FACTURE_INOUT_KIND_IN,
                f1FACTURE_ACCOUNTING_KIND_IN = f.f1FACTURE_ACCOUNTING_KIND_IN,
                f1FACTURE_SERVICE_KIND_IN = f.f1FACTURE_SERVICE_KIND_IN,
                f1FACTURE_TIMEDATE_DT = f.f1FACTURE_TIMEDATE_DT,
                f1FACTURE_DEL_TIMEDATE_DT = f.f1FACTURE_DEL_TIMEDATE_DT,
                f1FACTURE_ADDRESS_VC = f.f1FACTURE_ADDRESS_VC,
                f1FACTURE_DESCRIPTION_VC = f.f1FACTURE_DESCRIPTION_VC,
                f1MiscellaneousMemberName = f.f1MiscellaneousMemberName,
                f1FACTURE_PAYOFF_BL = f.f1FACTURE_PAYOFF_BL,
                f1FACTURE_EXTRA_PAYMENT_IN = f.f1FACTURE_EXTRA_PAYMENT_IN,
                f1FACTURE_DELIVERY_PAYMENT_IN = f.f1FACTURE_DELIVERY_PAYMENT_IN,
                f1FACTURE_SERVICE_TAX_IN = f.f1FACTURE_SERVICE_TAX_IN,
                f1FACTURE_OUTPUT_ID = f.f1FACTURE_OUTPUT_ID,
                f1FACTURE_LAST_PRINT_NO_IN = f.f1FACTURE_LAST_PRINT_NO_IN,
                f1FACTURE_PAYOFF_DATETIME_DT = f.f1FACTURE_PAYOFF_DATETIME_DT,
                f1FACTURE_DELIVERED_BL = f.f1FACTURE_DELIVERED_BL,
                f1FACTURE_DELIVERED_DATETIME_DT = f.f1FACTURE_DELIVERED_DATETIME_DT,
                f1MATERIAL_RECEIPT_ID = f.f1MATERIAL_RECEIPT_ID,
                f1FACTURE_ORDER_PRINT_NO_IN = f.f1FACTURE_ORDER_PRINT_NO_IN,
                f1FACTURE_DEBIT_BL = f.f1FACTURE_DEBIT_BL,
                f1FINANCIAL_YEAR_ID = f.f1FINANCIAL_YEAR_ID,
                f1FACTURE_OUTPUT_PRICE_IN = f.f1FACTURE_OUTPUT_PRICE_IN,
                f1FACTURE_OUTPUT_DELIVEREDBY_ID = f.f1FACTURE_OUTPUT_DELIVEREDBY_ID,
                f1FACTURE_ACCOUNTING_SAVED_BL = f.f1FACTURE_ACCOUNTING_SAVED_BL,
                f1FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL = f.f1FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL,
                f1RESERVATION_ID = f.f1RESERVATION_ID,
                f1FACTURE_EARNEST_MONEY_IN = f.f1FACTURE_EARNEST_MONEY_IN,
                f1FACTURE_DAMPING_PRICE_IN = f.f1FACTURE_DAMPING_PRICE_IN,
                f1FACTURE_READY_SMS_NUMBER = f.f1FACTURE_READY_SMS_NUMBER,
                f1FACTURE_COMPANY_CARD_PRICE_IN = f.f1FACTURE_COMPANY_CARD_PRICE_IN,
                f1FACTURE_BANK_POS_PRICE_IN = f.f1FACTURE_BANK_POS_PRICE_IN,
                f1BANK_POS_ID = f.f1BANK_POS_ID,
                f1COMPANY_CARD_ID = f.f1COMPANY_CARD_ID,
                f1FACTURE_WARE_TOTAL_PRICE_IN = f.f1FACTURE_WARE_TOTAL_PRICE_IN,
                f1FACTURE_DESCRIPTIION_TOTAL_PRICE_IN = f.f1FACTURE_DESCRIPTIION_TOTAL_PRICE_IN,
                f1FACTURE_SERVICE_TAX_PRICE_IN = f.f1FACTURE_SERVICE_TAX_PRICE_IN,
                f1FACTURE_TAX_PRICE_IN = f.f1FACTURE_TAX_PRICE_IN,
                f1FACTURE_PRICE_ROUND_AMOUNT_IN = f.f1FACTURE_PRICE_ROUND_AMOUNT_IN,
                f1FACTURE_HAS_DISCOUNT_GROUP_BL = f.f1FACTURE_HAS_DISCOUNT_GROUP_BL,
                f1SOURCE_TYPE_ID = f.f1SOURCE_TYPE_ID,
                f1SERVER_ID = f.f1SERVER_ID,
                f1FACTURE_PAYOFF_USER_ID = f.f1FACTURE_PAYOFF_USER_ID,
                f1BranchId = f.f1BranchId,
                f1BranchEntityId = f.f1BranchEntityId,
                f1DeliveryPaymentDiscountPrice = f.f1DeliveryPaymentDiscountPrice,
                f1DeliveryPaymentTaxPrice = f.f1DeliveryPaymentTaxPrice,
                f1WareDefaultDiscountTotalPrice = f.f1WareDefaultDiscountTotalPrice,
                f1DiscountSourceTypeId = f.f1DiscountSourceTypeId,
                f1FACTURE_Total_PRINT_NO_IN = f.f1FACTURE_Total_PRINT_NO_IN,
                f1FACTURE_KitchenDescription_VC = f.f1FACTURE_KitchenDescription_VC,
                f1FACTURE_TOTAL_PRICE_IN = f.f1FACTURE_TOTAL_PRICE_IN,
                f1DebitAmount = f.f1DebitAmount,
                f1FactureNumber = f.f1FactureNumber,
                f1DeliverTime = f.f1DeliverTime,
                f1DeleteUserId = f.f1DeleteUserId,
                f1IsSynced = f.f1IsSynced,
                f1Tip = f.f1Tip,
                f1Pager_ID = f.f1Pager_ID,
                f1MemberAddressId = f.f1MemberAddressId,
                f1MemberPhoneId = f.f1MemberPhoneId,
                f1DiscountMasterId = f.f1DiscountMasterId,
                f1GuestCount = f.f1GuestCount
            }).Distinct())
            {
                // Copies the projected invoice columns into the entity one for one. The two enum
                // properties are set by casting a nullable integer column. A null column stays
                // null, and any integer value is accepted by the cast without checking that it
                // names a defined enum member.
                var facture = new Facture
                {
                    Id = item.f1FACTURE_ID,
                    UserId = item.f1USERS_ID,
                    MemberId = item.f1MEMBER_ID,
                    DiscountPercent = item.f1FACTURE_DAMPING_IN,
                    IsDeleted = item.f1FACTURE_ACCOUNTING_KIND_IN,
                    ServiceKind = (Zennenex.POS.Model.Sales.Enums.ServiceType?)item.f1FACTURE_SERVICE_KIND_IN,
                    Date = item.f1FACTURE_TIMEDATE_DT,
                    DeleteDate = item.f1FACTURE_DEL_TIMEDATE_DT,
                    Address = item.f1FACTURE_ADDRESS_VC,
                    Descriptions = item.f1FACTURE_DESCRIPTION_VC,
                    MiscellaneousMemberName = item.f1MiscellaneousMemberName,
                    IsPaidOff = item.f1FACTURE_PAYOFF_BL,
                    DeliveryPaymentPrice = item.f1FACTURE_DELIVERY_PAYMENT_IN,
                    ServiceTaxPercent = item.f1FACTURE_SERVICE_TAX_IN,
                    FactureOutputId = item.f1FACTURE_OUTPUT_ID,
                    FacturePrintCount = item.f1FACTURE_LAST_PRINT_NO_IN,
                    PayoffDate = item.f1FACTURE_PAYOFF_DATETIME_DT,
                    IsDelivered = item.f1FACTURE_DELIVERED_BL,
                    DeliverDate = item.f1FACTURE_DELIVERED_DATETIME_DT,
                    OrderPrintCount = item.f1FACTURE_ORDER_PRINT_NO_IN,
                    IsDebit = item.f1FACTURE_DEBIT_BL,
                    FinancialYearId = item.f1FINANCIAL_YEAR_ID,
                    DriverSharePrice = item.f1FACTURE_OUTPUT_PRICE_IN,
                    GarconId = item.f1FACTURE_OUTPUT_DELIVEREDBY_ID,
                    IsSavedForAccounting = item.f1FACTURE_ACCOUNTING_SAVED_BL,
                    IsReserved = item.f1FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL,
                    ReservationId = item.f1RESERVATION_ID,
                    EarnestMoneyPrice = item.f1FACTURE_EARNEST_MONEY_IN,
                    DiscountPrice = item.f1FACTURE_DAMPING_PRICE_IN,
                    ReadySmsNumber = item.f1FACTURE_READY_SMS_NUMBER,
                    PaidOffByCompanyCardPrice = item.f1FACTURE_COMPANY_CARD_PRICE_IN,
                    PaidOffByBankPosPrice = item.f1FACTURE_BANK_POS_PRICE_IN,
                    BankPosId = item.f1BANK_POS_ID,
                    CompanyCardId = item.f1COMPANY_CARD_ID,
                    WaresTotalPrice = item.f1FACTURE_WARE_TOTAL_PRICE_IN,
                    DescriptionsTotalPrice = item.f1FACTURE_DESCRIPTIION_TOTAL_PRICE_IN,
                    ServiceTaxPrice = item.f1FACTURE_SERVICE_TAX_PRICE_IN,
                    TaxPrice = item.f1FACTURE_TAX_PRICE_IN,
                    RoundedPrice = item.f1FACTURE_PRICE_ROUND_AMOUNT_IN,
                    TotalPrice = item.f1FACTURE_TOTAL_PRICE_IN,
                    HasDiscountGroup = item.f1FACTURE_HAS_DISCOUNT_GROUP_BL,
                    SourceTypeId = item.f1SOURCE_TYPE_ID,
                    ServerId = item.f1SERVER_ID,
                    PayoffUserId = item.f1FACTURE_PAYOFF_USER_ID,
                    ExtraPaymentPrice = item.f1FACTURE_EXTRA_PAYMENT_IN,
                    KitchenDescription = item.f1FACTURE_KitchenDescription_VC,
                    TotalPrint = item.f1FACTURE_Total_PRINT_NO_IN,
                    BranchId = item.f1BranchId,
                    BranchEntityId = item.f1BranchEntityId,
                    DeliveryPaymentDiscountPrice = item.f1DeliveryPaymentDiscountPrice,
                    DeliveryPaymentTaxPrice = item.f1DeliveryPaymentTaxPrice,
                    WareDefaultDiscountTotalPrice = item.f1WareDefaultDiscountTotalPrice,
                    DiscountSourceTypeId = (Zennenex.POS.Model.Discount.Enums.DiscountSourceType?)item.f1DiscountSourceTypeId,
                    DebitAmount = item.f1DebitAmount,
                    FactureNumber = item.f1FactureNumber,
                    DeleteUserId = item.f1DeleteUserId,
                    DeliverTime = item.f1DeliverTime,
                    Tip = item.f1Tip,
                    IsSynced = item.f1IsSynced,
                    PagerID = item.f1Pager_ID,
                    MemberAddressId = item.f1MemberAddressId,
                    MemberPhoneId = item.f1MemberPhoneId,
                    DiscountMasterId = item.f1DiscountMasterId,
                    GuestCount = item.f1GuestCount
                };

                // RowRevision is taken from the first row with this invoice id, because it is kept
                // out of the Distinct projection. First cannot throw here, because item was
                // projected from one of these same rows. Any other revisions carried by later rows
                // for the invoice are ignored.
                facture.RowRevision = info.Where(x => x.f1FACTURE_ID == item.f1FACTURE_ID).First().f1RowRevision;
                // Passes every row of this invoice, duplicates included, to
                // ConvertToInvoiceContainers. That method must pick out its own container columns
                // from the rows. The argument is a deferred Where over info, so it is evaluated
                // again each time it is enumerated.
                facture.FactureContainers = ConvertToInvoiceContainers(info.Where(x => x.f1FACTURE_ID == item.f1FACTURE_ID));

                // Despite its name, this is the first raw row for the invoice rather than a
                // member. It supplies all member, member-kind, region, user, pager, driver and
                // driver-category columns below. Values on later rows for the same invoice are
                // never read for these relations.
                var member = info.Where(x => x.f1FACTURE_ID == item.f1FACTURE_ID).FirstOrDefault();

                // Collects the member's addresses from all rows of this invoice, de-duplicated on
                // the five address columns. An address repeated across several container rows is
                // added once. The same address with a different region or type is added twice.
                List<MemberAddress> memberAddresses = new List<MemberAddress>();
                foreach (var memberAddress in info.Where(x => x.f1FACTURE_ID == item.f1FACTURE_ID).Select(f => new
                {
                    ma1Id = f.ma1Id,
                    ma1MEMBER_ID = f.ma1MEMBER_ID,
                    ma1MemberAddress = f.ma1MemberAddress,
                    ma1RegionId = f.ma1RegionId,
                    ma1AddressType = f.ma1AddressType
                }).Distinct())
                {
                    // A row with no address columns set has a null ma1Id and is skipped. Only the
                    // address id decides inclusion, so a row with an id but a null member id is
                    // still added, with MemberId 0 from GetValueOrDefault.
                    if (memberAddress.ma1Id != null)
                        memberAddresses.Add(new MemberAddress
                        {
                            Id = memberAddress.ma1Id.GetValueOrDefault(),
                            MemberId = memberAddress.ma1MEMBER_ID.GetValueOrDefault(),
                            Address = memberAddress.ma1MemberAddress,
                            RegionId = memberAddress.ma1RegionId,
                            AddressType = memberAddress.ma1AddressType
                        });
                }

                // Phones are gathered the same way as addresses. Rows for this invoice are
                // de-duplicated on the four phone columns, so one phone seen on many joined rows
                // becomes a single entry.
                List<MemberPhone> memberPhones = new List<MemberPhone>();
                foreach (var memberPhone in info.Where(x => x.f1FACTURE_ID == item.f1FACTURE_ID).Select(f => new
                {
                    mp1Id = f.mp1Id,
                    mp1MemberId = f.mp1MemberId,
                    mp1Phone = f.mp1Phone,
                    mp1PhoneType = f.mp1PhoneType
                }).Distinct())
                {
                    // Rows with a null phone id are skipped. A null mp1MemberId on a kept row
                    // becomes 0 through GetValueOrDefault.
                    if (memberPhone.mp1Id != null)
                        memberPhones.Add(new MemberPhone
                        {
                            Id = memberPhone.mp1Id.GetValueOrDefault(),
                            MemberId = memberPhone.mp1MemberId.GetValueOrDefault(),
                            Phone = memberPhone.mp1Phone,
                            PhoneType = memberPhone.mp1PhoneType
                        });
                }

                // A full Member is built only when the first row carries a member id. Otherwise
                // facture.Member gets an empty Member rather than null, so code reading
                // facture.Member need not check for null. The address and phone lists built above
                // are attached only in this branch and are discarded when there is no member.
                if (member != null && member.mb1MEMBER_ID != null)
                {
                    // MemberKind and Region are always created inside a built Member, even when
                    // their id columns are null. In that case their Id becomes 0 through
                    // GetValueOrDefault and their other fields take whatever the row holds,
                    // usually nulls. Callers should test the Id rather than null to tell whether a
                    // kind or region was actually joined.
                    facture.Member = new Member
                    {
                        Id = member.mb1MEMBER_ID.GetValueOrDefault(),
                        Name = member.mb1MEMBER_NAME_VC,
                        Address = member.mb1MEMBER_ADDRESS_VC,
                        Tell = member.mb1MEMBER_TELL_VC,
                        Descriptions = member.mb1MEMBER_DESCRIPTION_VC,
                        JoinDate = member.mb1MEMBER_DATE_DT,
                        DefaultDeliveryPaymentPrice = member.mb1MEMBER_DELIVERY_PAYMENT_IN,
                        MemberKindId = member.mb1MEMBER_KIND_ID,
                        DefaultDiscountPercent = member.mb1MEMBER_DEFAULT_DISCOUNT_IN,
                        NationalCode = member.mb1MEMBER_NATIONAL_CODE,
                        DefaultMenuId = member.mb1MENU_ID,
                        RegionId = member.mb1REGION_ID,
                        AlarmMaximumPayment = member.mb1MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN,
                        AlarmCurrentPayment = member.mb1MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN,
                        AccountId = member.mb1ACCOUNT_ID,
                        EventDate = member.mb1EVENT_DATE_VC,
                        EventName = member.mb1EVENT_NAME_VC,
                        CompoundDiscountIsActive = member.mb1COMPOUND_DISCOUNT_ACTIVE_BL,
                        CompoundDiscountPrice = member.mb1COMPOUND_DISCOUNT_PRICE_IN,
                        CompoundDiscountDaysCount = member.mb1COMPOUND_DISCOUNT_DAY_IN,
                        CompoundDiscountPercent = member.mb1COMPOUND_DISCOUNT_PERCENT_IN,
                        CompoundDiscountNextPurchaseDiscountPercent = member.mb1COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN,
                        BirthdateYear = member.mb1MEMBER_BIRTHDAY_YEAR_IN,
                        Mobile = member.mb1MEMBER_MOBILE_VC,
                        BirthdateMonth = member.mb1MEMBER_BIRTHDAY_MONTH_IN,
                        BirthdateDay = member.mb1MEMBER_BIRTHDAY_DAY_IN,
                        MEMBER_SEND_SMS_BL = member.mb1MEMBER_SEND_SMS_BL,
                        CompoundDiscountLastUsedDate = member.mb1COMPOUND_DISCOUNT_LAST_USED_DATE_DT,
                        GiftLastUsedFactureId = member.mb1GIFT_LAST_USED_FACTURE_ID,
                        GiftRemainderWareCount = member.mb1GIFT_REMAINER_WARE_COUNT_FL,
                        BirthdaySmsLastSendYear = member.mb1MEMBER_LAST_SMS_SENT_YEAR_IN,
                        BirthdaySmsIsActive = member.mb1MEMBER_SEND_SMS_BIRTHDAY_BL,
                        IntroductionMethodId = member.mb1MEMBER_INTRODUCTION_METHOD_ID,
                        DiscountGroupId = member.mb1DISCOUNT_GROUP_ID,
                        IsFromCallCenter = member.mb1MEMBER_IS_FROM_CALL_CENTER,
                        FamilyMembersCount = member.mb1MEMBER_FAMILY_MEMBER_COUNT_IN,
                        BranchId = member.mb1BranchId,
                        BranchEntityId = member.mb1BranchEntityId,
                        IsDefinedOnServer = member.mb1IsDefinedOnServer,
                        IsPresentMember = member.mb1IsPresentMember,
                        Sex = member.mb1MemberSex,
                        EconomicalNumber = member.mb1UniqueId,
                        ZipCode = member.mb1ZipCode,
                        IsActive = member.mb1IsActive,
                        MemberKind = new MemberKind
                        {
                            Id = member.mk1MEMBER_KIND_ID.GetValueOrDefault(),
                            Name = member.mk1MEMBER_KIND_NAME_VC,
                            BranchId = member.mk1BranchId,
                            BranchEntityId = member.mk1BranchEntityId,
                            IsDefinedOnServer = member.mk1IsDefinedOnServer
                        },
                        Region = new Region
                        {
                            Id = member.rg1REGION_ID.GetValueOrDefault(),
                            Name = member.rg1REGION_NAME_VC,
                            DeliveryPaymentPrice = member.rg1REGION_MEMBER_PRICE_IN,
                            DriverSharePrice = member.rg1REGION_FACTURE_OUTPUT_PRICE_IN,
                            Descriptions = member.rg1REGION_DESCRIPTION_VC,
                            BranchId = member.rg1BranchId,
                            BranchEntityId = member.rg1BranchEntityId,
                            IsDefinedOnServer = member.rg1IsDefinedOnServer
                        },
                        MemberAddresses = memberAddresses,
                        MemberPhones = memberPhones
                    };
                }
                else
                    facture.Member = new Member();

                // The user is decided by us1USERS_ID on the first row, independent of the
                // invoice's own f1USERS_ID mapped above. When that column is null, an empty User
                // is assigned so facture.User is still non-null.
                if (member != null && member.us1USERS_ID != null)
                {
                    // Copies the user columns, including the stored password value, straight from
                    // the row without transformation.
                    facture.User = new User
                    {
                        Id = member.us1USERS_ID.GetValueOrDefault(),
                        UserGroupId = member.us1USER_GROUP_ID,
                        Username = member.us1USERS_NAME_VC,
                        Descriptions = member.us1USERS_DESCRIPTION_VC,
                        FullName = member.us1USERS_FULL_NAME_VC,
                        Address = member.us1USERS_ADDRESS_VC,
                        Tell = member.us1USERS_TELL_VC,
                        PasswordEncrypted = member.us1USERS_PASSWORD_VC,
                        IsEnable = member.us1USERS_ENABLE,
                        IsLoggedIn = member.us1USERS_LOGIN_BL,
                        IsConsoleOnly = member.us1USERS_CONSOL_ONLY_BL,
                        AccountId = member.us1ACCOUNT_ID,
                        BranchId = member.us1BranchId,
                        BranchEntityId = member.us1BranchEntityId,
                        IsDefinedOnServer = member.us1IsDefinedOnServer,
                    };
                }
                else
                    facture.User = new User();


                // Unlike member, user and driver, the pager has no else branch. When p1Pager_ID is
                // null, facture.Pager is not assigned here and keeps whatever value Facture itself
                // gives it.
                if (member != null && member.p1Pager_ID != null)
                {
                    facture.Pager = new Pager
                    {
                        Id = member.p1Pager_ID.GetValueOrDefault(),
                        Name = member.p1Pager_NAME_VC,
                        Descriptions = member.p1Pager_DESCRIPTION_VC,
                        IsActive = member.p1Pager_ACTIVE_BL
                    };
                }

                // The driver is built from the first row's fo1 columns when its id is present. The
                // nullable state, shape and table coordinates fall back to 0 through
                // GetValueOrDefault, so a missing X location reads as 0. When the id is null, an
                // empty Driver is assigned instead of leaving the property null.
                if (member != null && member.fo1FACTURE_OUTPUT_ID != null)
                {
                    facture.Driver = new Driver
                    {
                        Id = member.fo1FACTURE_OUTPUT_ID.GetValueOrDefault(),
                        Name = member.fo1FACTURE_OUTPUT_NAME_VC,
                        DriverCategoryId = member.fo1FACTURE_OUTPUT_KIND_ID,
                        Descriptions = member.fo1FACTURE_OUTPUT_DESCRIPTION_VC,
                        IsActive = member.fo1FACTURE_OUTPUT_ACTIVE_BL,
                        AccountId = member.fo1ACCOUNT_ID,
                        BranchId = member.fo1BranchId,
                        BranchEntityId = member.fo1BranchEntityId,
                        IsDefinedOnServer = member.fo1IsDefinedOnServer,
                        FactureOutputState = member.fo1FactureOutputState.GetValueOrDefault(),
                        TableShape = member.fo1TableShape.GetValueOrDefault(),
                        TableLocationX = member.fo1TableLocationX.GetValueOrDefault(),
                        TableLocationY = member.fo1TableLocationY.GetValueOrDefault()
                    };

                    // Inside this branch the fo1 check always holds, so only the presence of the
                    // kind id decides whether DriverCategory is attached. Without that id, the
                    // category is left unassigned on the new Driver.
                    if (member.fo1FACTURE_OUTPUT_ID != null && member.fok1FACTURE_OUTPUT_KIND_ID != null)
                    {
                        // Reading Value is valid here because the condition above has just ensured
                        // fok1FACTURE_OUTPUT_KIND_ID is non-null.
                        facture.Driver.DriverCategory = new DriverCategory
                        {
                            Id = member.fok1FACTURE_OUTPUT_KIND_ID.Value,
                            DriverCategoryTypeId = member.fok1FACTURE_OUTPUT_KIND_TYPE_ID,
                            Name = member.fok1FACTURE_OUTPUT_KIND_NAME_VC
                        };
                    }
                }
                else
                    facture.Driver = new Driver();

                // The Facture is added only after all its relations are set, so each list element
                // is complete when the loop moves on.
                result.Add(facture);
            }

            // Returns invoices in the order Distinct yields the projections. The result is empty
            // when info had no rows.
            return result;
        }
    }
}
