  using System;
  using System.Drawing;
  using System.Linq;
  using Zennenex.POS.SettingController.Business.Classes;
  using Zennenex.Infrastructure.Enums;
  using Zennenex.Utility;
  using Zennenex.POS.Model;

namespace Zennenex.POS.SettingController.Business.Services
{
    /// <summary>
    /// این کلاس تنظیمات فعلی برنامه را کنترل میکند
    /// </summary>
    public static partial class CurrentSettings
    {
        /// <summary>
        /// وضعیت فعال بودن تقویم فارسی ( تقویم شمسی )
        /// </summary>
        public static bool UsePersianFormat
        {
            get
            {
                return _usePersianFormat;
            }
            // Written to the settings table first; the in-memory field changes only when SetValue
            // reports success, so a failed save leaves the old value in effect.
            set
            {
                // The settings table is the store for this option, so it follows the database
                // rather than the local config file.
                if (SettingTableUtility.SetValue((int)GlobalSettings.UsePersianFormat, value))
                {
                    _usePersianFormat = value;
                }
            }
        }

        /// <summary>
        /// گزینه فعال سازی خودکار پرینت فاکتور به هنگام ثبت فاکتور از تبلت
        /// </summary>
        public static bool PrintAutoOrderForTablet
        {
            get
            {
                return _printAutoOrderForTablet;
            }
            // The auto-print flag for tablet orders changes only after the settings table accepts
            // it; if the write fails, the old flag stays in effect.
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintAutoOrderForTablet, value))
                {
                    _printAutoOrderForTablet = value;
                }
            }
        }

         /// <summary>
        /// گزینه چاپ قبض با کد کیوآر
        /// </summary>
        public static bool PrintQrCodeOnFacture
        {
            get
            {
                return _printQrCodeOnFacture;
            }
            // The cached flag is updated only after a successful save, so the getter and the
            // settings table agree unless the write throws.
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintQrCodeOnFacture, value))
                {
                    _printQrCodeOnFacture = value;
                }
            }
        }

        /// <summary>
        /// آیا فاکتور بلافاصله بعد از تسویه حساب ایجاد شود
        /// </summary>
        public static bool CreateInvoiceAfterPaidOff
        {
            get
            {
                return _createInvoiceAfterPaidOff;
            }
            // Setting this option causes no other change here; the field follows the stored value
            // only when SetValue returns true.
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CreateInvoiceAfterPaidOff, value))
                {
                    _createInvoiceAfterPaidOff = value;
                }
            }
        }

        /// <summary>
        /// The discount type is stored in the settings table as its integer value, so renumbering
        /// the OnlineDiscountType members would change the meaning of values already saved.
        /// </summary>
        public static OnlineDiscountType OnlineDiscountType
        {
            get
            {
                return _onlineDiscountType;
            }
            set
            {
                // The enum is cast to int before saving; reading it back elsewhere must cast the
                // same integer to OnlineDiscountType.
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlineDiscountType, (int)value))
                {
                    _onlineDiscountType = value;
                }
            }
        }

        /// <summary>
        /// فعال یا غیرفعال بودن تخفیف فعال سازی طرح فروش پیش فرض برای مجموعه قالا
        /// </summary>
        public static bool DefaultWareCategoryDiscountSystemEnable
        {
            get
            {
                return _defaultWareCategoryDiscountSystemEnable;
            }
            // The default sales-plan discount switch is persisted to the settings table before the
            // field changes.
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DefaultWareCategoryDiscountSystemEnable, value))
                {
                    _defaultWareCategoryDiscountSystemEnable = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت دسته های کالا در محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeCategory
        {
            get
            {
                return _wpfThemeFontSizeCategory;
            }
            // Font sizes go to the config file under a key that matches the property name exactly;
            // renaming the key string without renaming the stored entry loses the saved size.
            set
            {
                // No range check is made here, so zero, a negative size or any other float is
                // saved and cached as given.
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeCategory", value))
                {
                    _wpfThemeFontSizeCategory = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت کالای محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeWare
        {
            get
            {
                return _wpfThemeFontSizeWare;
            }
            // As with the other sizes, the cached value changes only when
            // ConfigFileUtility.SetValue returns true.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeWare", value))
                {
                    _wpfThemeFontSizeWare = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeOrderItems
        {
            get
            {
                return _wpfThemeFontSizeOrderItems;
            }
            // The config-file key is a literal string; it must stay identical to the key used when
            // the value is loaded.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeOrderItems", value))
                {
                    _wpfThemeFontSizeOrderItems = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت هدر ها ستون های متن آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeHeaderOrderItems
        {
            get
            {
                return _wpfThemeFontSizeHeaderOrderItems;
            }
            // The header size is independent of the order-items size; changing one does not adjust
            // the other.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeHeaderOrderItems", value))
                {
                    _wpfThemeFontSizeHeaderOrderItems = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت نام سفارش های ثبت شده محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeOrderDescription
        {
            get
            {
                return _wpfThemeFontSizeOrderDescription;
            }
            // The field is updated only after a successful write, so a failed save keeps the size
            // that was last loaded or set.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeOrderDescription", value))
                {
                    _wpfThemeFontSizeOrderDescription = value;
                }
            }
        }

       /// <summary>
        /// سایز فونت در قسمت هدر سفارش های ثبت شده محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeOrderHeader
        {
            get
            {
                return _wpfThemeFontSizeOrderHeader;
            }
            // The size is saved without validation; callers must supply a usable font size.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeOrderHeader", value))
                {
                    _wpfThemeFontSizeOrderHeader = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت جزئیات آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeOrderDetails
        {
            get
            {
                return _wpfThemeFontSizeOrderDetails;
            }
            // The key string and the backing field name must stay paired for this size to survive
            // a restart.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeOrderDetails", value))
                {
                    _wpfThemeFontSizeOrderDetails = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت مجموع پرداخت های آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeOrderDetailsTotalPayment
        {
            get
            {
                return _wpfThemeFontSizeOrderDetailsTotalPayment;
            }
            // The total-payment size is persisted on its own key, separate from the order-details
            // size.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeOrderDetailsTotalPayment", value))
                {
                    _wpfThemeFontSizeOrderDetailsTotalPayment = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت خط پایانی های آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeOrderDetailsActions
        {
            get
            {
                return _wpfThemeFontSizeOrderDetailsActions;
            }
            // The cached value follows the config file only when the write succeeds.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeOrderDetailsActions", value))
                {
                    _wpfThemeFontSizeOrderDetailsActions = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت عملیات عمومی محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeGlobalActions
        {
            get
            {
                return _wpfThemeFontSizeGlobalActions;
            }
            // The general-actions size is saved with no bounds check, like every other size here.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeGlobalActions", value))
                {
                    _wpfThemeFontSizeGlobalActions = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت جداول محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeTable
        {
            get
            {
                return _wpfThemeFontSizeTable;
            }
            // The table size and the table time and price sizes are stored separately, so each can
            // differ.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeTable", value))
                {
                    _wpfThemeFontSizeTable = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت زمان جداول محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeTableTime
        {
            get
            {
                return _wpfThemeFontSizeTableTime;
            }
            // If the config write fails, this size keeps its previous value.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeTableTime", value))
                {
                    _wpfThemeFontSizeTableTime = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در مبلغ جداول محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeTablePrice
        {
            get
            {
                return _wpfThemeFontSizeTablePrice;
            }
            // The price size uses its own key; it does not inherit the general table size.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeTablePrice", value))
                {
                    _wpfThemeFontSizeTablePrice = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت عملیات پیک های محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDeliveryCourierControl
        {
            get
            {
                return _wpfThemeFontSizeDeliveryCourierControl;
            }
            // The courier-control size is persisted before the cache is updated.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryCourierControl", value))
                {
                    _wpfThemeFontSizeDeliveryCourierControl = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت خطوط تحویل محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDeliveryList
        {
            get
            {
                return _wpfThemeFontSizeDeliveryList;
            }
            // The delivery-list size is stored separately from the delivery-list header size
            // below.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryList", value))
                {
                    _wpfThemeFontSizeDeliveryList = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت جست و جوی مشتریان T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDeliveryTxtSearchMember
        {
            get
            {
                return _wpfThemeFontSizeDeliveryTxtSearchMember;
            }
            // The member-search size changes in memory only when the config file accepts it.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryTxtSearchMember", value))
                {
                    _wpfThemeFontSizeDeliveryTxtSearchMember = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت هدر های اطلاعات های مشتری های یک شماره T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDeliveryFavoriteHeader
        {
            get
            {
                return _wpfThemeFontSizeDeliveryFavoriteHeader;
            }
            // Each delivery-favorite size (header, title, data) has its own key and field.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryFavoriteHeader", value))
                {
                    _wpfThemeFontSizeDeliveryFavoriteHeader = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت عنوان اطلاعات های مشتری های یک شماره T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDeliveryFavoriteTitle
        {
            get
            {
                return _wpfThemeFontSizeDeliveryFavoriteTitle;
            }
            // A failed write leaves the previous title size in effect.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryFavoriteTitle", value))
                {
                    _wpfThemeFontSizeDeliveryFavoriteTitle = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت مقادیر اطلاعات های مشتری های یک شماره T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDeliveryFavoriteData
        {
            get
            {
                return _wpfThemeFontSizeDeliveryFavoriteData;
            }
            // No validation is applied; the given float is written as it is.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryFavoriteData", value))
                {
                    _wpfThemeFontSizeDeliveryFavoriteData = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت هدر های دیالوگ های لیست در محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDialogListHeader
        {
            get
            {
                return _wpfThemeFontSizeDialogListHeader;
            }
            // The list-dialog header and body sizes are stored under separate keys.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDialogListHeader", value))
                {
                    _wpfThemeFontSizeDialogListHeader = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت در قسمت محتویات دیالوگ های لیست در محیط نرم افزار ویندوزی
        /// </summary>
        public static float WpfThemeFontSizeDialogListBody
        {
            get
            {
                return _wpfThemeFontSizeDialogListBody;
            }
            // The cached body size updates only after a successful save.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDialogListBody", value))
                {
                    _wpfThemeFontSizeDialogListBody = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت هدر در صفحه تحویل
        /// </summary>
        public static float WpfThemeFontSizeDeliveryListHeader
        {
            get
            {
                return _wpfThemeFontSizeDeliveryListHeader;
            }
            // This key is separate from WpfThemeFontSizeDeliveryList, so the header and rows of
            // the delivery list can differ.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontSizeDeliveryListHeader", value))
                {
                    _wpfThemeFontSizeDeliveryListHeader = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت دسته های کالا در محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameCategory
        {
            // The getter does not return the stored name blindly. A name that is not in fonts, for
            // example a font since uninstalled, yields the UI default, while the stored name
            // itself is kept unchanged.
            get
            {
                // This lookup is an exact match against fonts; a name that differs only in
                // spelling or case may fall back to the default.
                if (fonts.Contains(_wpfThemeFontNameCategory))
                    return _wpfThemeFontNameCategory;
                else
                    return UIDefaultSettings.WpfThemeFontNameCategory;
            }
            // The setter saves any name without checking fonts. An unavailable font is therefore
            // still persisted and cached, and only the getter hides it behind the default.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameCategory", value))
                {
                    _wpfThemeFontNameCategory = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت کالای محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameWare
        {
            // If the stored ware font is not in fonts, the default ware font from
            // UIDefaultSettings is returned.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameWare))
                    return _wpfThemeFontNameWare;
                else
                    return UIDefaultSettings.WpfThemeFontNameWare;
            }
            // The value saved here can differ from what the getter then returns, when the font is
            // missing.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameWare", value))
                {
                    _wpfThemeFontNameWare = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameOrderItems
        {
            // The fallback applies on every read, so reinstalling the stored font brings it back
            // without saving it again.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameOrderItems))
                    return _wpfThemeFontNameOrderItems;
                else
                    return UIDefaultSettings.WpfThemeFontNameOrderItems;
            }
            // The name is persisted as given; availability is checked only on read.
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameOrderItems", value))
                {
                    _wpfThemeFontNameOrderItems = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت هدر ها ستون های متن آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameHeaderOrderItems
        {
            // If the stored header font is not in fonts, each read returns the matching default
            // name instead.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameHeaderOrderItems))
                    return _wpfThemeFontNameHeaderOrderItems;
                else
                    return UIDefaultSettings.WpfThemeFontNameHeaderOrderItems;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameHeaderOrderItems", value))
                {
                    _wpfThemeFontNameHeaderOrderItems = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت نام سفارش های ثبت شده محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameOrderDescription
        {
            // Each font property falls back to its own default, never to a shared one.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameOrderDescription))
                    return _wpfThemeFontNameOrderDescription;
                else
                    return UIDefaultSettings.WpfThemeFontNameOrderDescription;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameOrderDescription", value))
                {
                    _wpfThemeFontNameOrderDescription = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت هدر سفارش های ثبت شده محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameOrderHeader
        {
            // Reads return the stored name only while it is present in fonts.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameOrderHeader))
                    return _wpfThemeFontNameOrderHeader;
                else
                    return UIDefaultSettings.WpfThemeFontNameOrderHeader;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameOrderHeader", value))
                {
                    _wpfThemeFontNameOrderHeader = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت جزئیات آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameOrderDetails
        {
            // A missing order-details font reads as the UIDefaultSettings value.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameOrderDetails))
                    return _wpfThemeFontNameOrderDetails;
                else
                    return UIDefaultSettings.WpfThemeFontNameOrderDetails;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameOrderDetails", value))
                {
                    _wpfThemeFontNameOrderDetails = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت مجموع پرداخت های آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameOrderDetailsTotalPayment
        {
            // This fallback works the same way as the other WpfThemeFontName getters.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameOrderDetailsTotalPayment))
                    return _wpfThemeFontNameOrderDetailsTotalPayment;
                else
                    return UIDefaultSettings.WpfThemeFontNameOrderDetailsTotalPayment;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameOrderDetailsTotalPayment", value))
                {
                    _wpfThemeFontNameOrderDetailsTotalPayment = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت خط پایانی های آیتم های سفارش محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameOrderDetailsActions
        {
            // Only names found in fonts pass through; anything else reads as the default.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameOrderDetailsActions))
                    return _wpfThemeFontNameOrderDetailsActions;
                else
                    return UIDefaultSettings.WpfThemeFontNameOrderDetailsActions;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameOrderDetailsActions", value))
                {
                    _wpfThemeFontNameOrderDetailsActions = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت عملیات عمومی محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameGlobalActions
        {
            // The general-actions font falls back to its default when it is not in fonts.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameGlobalActions))
                    return _wpfThemeFontNameGlobalActions;
                else
                    return UIDefaultSettings.WpfThemeFontNameGlobalActions;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameGlobalActions", value))
                {
                    _wpfThemeFontNameGlobalActions = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت عملیات پیک های محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryCourierControl
        {
            // The courier-control font name is checked against fonts on every get.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryCourierControl))
                    return _wpfThemeFontNameDeliveryCourierControl;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryCourierControl;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryCourierControl", value))
                {
                    _wpfThemeFontNameDeliveryCourierControl = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت خطوط تحویل محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryList
        {
            // If the delivery-list font is not available, the default name is used.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryList))
                    return _wpfThemeFontNameDeliveryList;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryList;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryList", value))
                {
                    _wpfThemeFontNameDeliveryList = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت هدر های خطوط تحویل محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryListHeader
        {
            // The header font has its own key and default, separate from the delivery-list font.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryListHeader))
                    return _wpfThemeFontNameDeliveryListHeader;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryListHeader;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryListHeader", value))
                {
                    _wpfThemeFontNameDeliveryListHeader = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت جداول محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameTable
        {
            // Reads check the stored table font against fonts before returning it.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameTable))
                    return _wpfThemeFontNameTable;
                else
                    return UIDefaultSettings.WpfThemeFontNameTable;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameTable", value))
                {
                    _wpfThemeFontNameTable = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت مبالغ جداول محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameTablePrice
        {
            // The price font falls back independently of the table font.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameTablePrice))
                    return _wpfThemeFontNameTablePrice;
                else
                    return UIDefaultSettings.WpfThemeFontNameTablePrice;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameTablePrice", value))
                {
                    _wpfThemeFontNameTablePrice = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت زمان جداول محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameTableTime
        {
            // A missing time font reads as its default name.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameTableTime))
                    return _wpfThemeFontNameTableTime;
                else
                    return UIDefaultSettings.WpfThemeFontNameTableTime;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameTableTime", value))
                {
                    _wpfThemeFontNameTableTime = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت جست و جوی مشتریان T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryTxtSearchMember
        {
            // The member-search font falls back to UIDefaultSettings when it is absent from fonts.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryTxtSearchMember))
                    return _wpfThemeFontNameDeliveryTxtSearchMember;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryTxtSearchMember;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryTxtSearchMember", value))
                {
                    _wpfThemeFontNameDeliveryTxtSearchMember = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت هدر های اطلاعات های مشتری های یک شماره T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryFavoriteHeader
        {
            // Only an available font is returned; otherwise the default header font is used.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryFavoriteHeader))
                    return _wpfThemeFontNameDeliveryFavoriteHeader;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryFavoriteHeader;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryFavoriteHeader", value))
                {
                    _wpfThemeFontNameDeliveryFavoriteHeader = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت عنوان اطلاعات های مشتری های یک شماره T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryFavoriteTitle
        {
            // The title font falls back the same way when it is missing from fonts.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryFavoriteTitle))
                    return _wpfThemeFontNameDeliveryFavoriteTitle;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryFavoriteTitle;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryFavoriteTitle", value))
                {
                    _wpfThemeFontNameDeliveryFavoriteTitle = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت مقادیر اطلاعات های مشتری های یک شماره T.V.P محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDeliveryFavoriteData
        {
            // Reads of the data font return the default when the stored name is not in fonts.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDeliveryFavoriteData))
                    return _wpfThemeFontNameDeliveryFavoriteData;
                else
                    return UIDefaultSettings.WpfThemeFontNameDeliveryFavoriteData;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDeliveryFavoriteData", value))
                {
                    _wpfThemeFontNameDeliveryFavoriteData = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت هدر های دیالوگ های لیست در محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDialogListHeader
        {
            // The dialog header font is checked against fonts on each get.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDialogListHeader))
                    return _wpfThemeFontNameDialogListHeader;
                else
                    return UIDefaultSettings.WpfThemeFontNameDialogListHeader;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDialogListHeader", value))
                {
                    _wpfThemeFontNameDialogListHeader = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم در قسمت محتویات دیالوگ های لیست در محیط نرم افزار ویندوزی
        /// </summary>
        public static string WpfThemeFontNameDialogListBody
        {
            // The dialog body font falls back to its default when it is not installed.
            get
            {
                if (fonts.Contains(_wpfThemeFontNameDialogListBody))
                    return _wpfThemeFontNameDialogListBody;
                else
                    return UIDefaultSettings.WpfThemeFontNameDialogListBody;
            }
            set
            {
                if (ConfigFileUtility.SetValue("WpfThemeFontNameDialogListBody", value))
                {
                    _wpfThemeFontNameDialogListBody = value;
                }
            }
        }

        /// <summary>
        /// تعداد دسته بندی های کالا در محیط نرم افزار ویندوزی
        /// </summary>
        public static int WpfNumberOfWareCategories
        {
            get
            {
                return _wpfNumberOfWareCategories;
            }
            // The category count is saved without a range check; zero or a negative count is
            // stored as given.
            set
            {
                if (ConfigFileUtility.SetValue("WpfNumberOfWareCategories", value))
                {
                    _wpfNumberOfWareCategories = value;
                }
            }
        }

        /// <summary>
        /// تعداد ردیف های قالا در محیط نرم افزار ویندوزی
        /// </summary>
        public static int WpfRowNumberWares
        {
            get
            {
                return _wpfRowNumberWares;
            }
            // The ware row count is persisted to the config file before the field changes.
            set
            {
                if (ConfigFileUtility.SetValue("WpfRowNumberWares", value))
                {
                    _wpfRowNumberWares = value;
                }
            }
        }

        /// <summary>
        /// تعداد ستون های کالا در محیط نرم افزار ویندوزی
        /// </summary>
        public static int WpfColumnNumberWares
        {
            get
            {
                return _wpfColumnNumberWares;
            }
            // The column count is stored independently of the row count; no product of the two is
            // checked here.
            set
            {
                if (ConfigFileUtility.SetValue("WpfColumnNumberWares", value))
                {
                    _wpfColumnNumberWares = value;
                }
            }
        }

        /// <summary>
        /// نمایش تصاویر در کالاها محیط نرم افزار ویندوزی
        /// </summary>
        public static bool WpfHasImageWare
        {
            get
            {
                return _wpfHasImageWare;
            }
            // The image flag is kept only in the config file, not the settings table.
            set
            {
                if (ConfigFileUtility.SetValue("WpfHasImageWare", value))
                {
                    _wpfHasImageWare = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم دسته بندی کالا
        /// </summary>
        public static string ThemeFontNameCategory
        {
            // Unlike the WpfThemeFontName properties, these ThemeFontName getters return the
            // stored name with no check against fonts and no default.
            get
            {
                return _themeFontNameCategory;
            }
            // Any name is saved and returned as it is, including one for a font that is not
            // installed.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontNameCategory", value))
                {
                    _themeFontNameCategory = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم کالا
        /// </summary>
        public static string ThemeFontNameWare
        {
            get
            {
                return _themeFontNameWare;
            }
            // No availability fallback applies to this font name.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontNameWare", value))
                {
                    _themeFontNameWare = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم دکمه عملیاتی
        /// </summary>
        public static string ThemeFontNameFunctional
        {
            get
            {
                return _themeFontNameFunctional;
            }
            // The functional-button font is returned exactly as it was stored.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontNameFunctional", value))
                {
                    _themeFontNameFunctional = value;
                }
            }
        }

        /// <summary>
        /// نوع قلم دکمه عملیاتی کوچک
        /// </summary>
        public static string ThemeFontNameFunctionalSmall
        {
            get
            {
                return _themeFontNameFunctionalSmall;
            }
            // The small functional-button font has its own key, separate from the regular one.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontNameFunctionalSmall", value))
                {
                    _themeFontNameFunctionalSmall = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت دسته بندی کالا
        /// </summary>
        public static float ThemeFontSizeCategory
        {
            get
            {
                return _themeFontSizeCategory;
            }
            // This size is saved without validation, like the WPF sizes.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontSizeCategory", value))
                {
                    _themeFontSizeCategory = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت کالا
        /// </summary>
        public static float ThemeFontSizeWare
        {
            get
            {
                return _themeFontSizeWare;
            }
            // The cache changes only when the config write succeeds.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontSizeWare", value))
                {
                    _themeFontSizeWare = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت دکمه عملیاتی
        /// </summary>
        public static float ThemeFontSizeFunctional
        {
            get
            {
                return _themeFontSizeFunctional;
            }
            // The functional-button size has its own key, separate from the small variant.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontSizeFunctional", value))
                {
                    _themeFontSizeFunctional = value;
                }
            }
        }

        /// <summary>
        /// سایز فونت دکمه عملیاتی کوچک
        /// </summary>
        public static float ThemeFontSizeFunctionalSmall
        {
            get
            {
                return _themeFontSizeFunctionalSmall;
            }
            // A failed save keeps the previous small-button size.
            set
            {
                if (ConfigFileUtility.SetValue("ThemeFontSizeFunctionalSmall", value))
                {
                    _themeFontSizeFunctionalSmall = value;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه دسته بندی کالا 
        /// </summary>
        public static Color ThemeNormalBackColorCategory
        {
            // The colour is stored as a string and parsed with ColorHelper.Parse on every read, so
            // the string format must match what ColorHelper.ToStringColor writes.
            get
            {
                return ColorHelper.Parse(_themeNormalBackColorCategory);
            }
            // The Color is converted to its string form once. That same string is written and
            // cached, so the field always holds the saved text.
            set
            {
                // Converting before saving keeps the config file and the cache in the same text
                // format.
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalBackColorCategory", stringColor))
                {
                    _themeNormalBackColorCategory = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه کالا
        /// </summary>
        public static Color ThemeNormalBackColorWare
        {
            // The string is parsed again on each get; no parsed Color is cached.
            get
            {
                return ColorHelper.Parse(_themeNormalBackColorWare);
            }
            // The cached string is replaced only after the config file accepts the new colour.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalBackColorWare", stringColor))
                {
                    _themeNormalBackColorWare = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه دکمه عملیاتی
        /// </summary>
        public static Color ThemeNormalBackColorFunctional
        {
            get
            {
                return ColorHelper.Parse(_themeNormalBackColorFunctional);
            }
            // The string form from ToStringColor is what is persisted, not the Color itself.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalBackColorFunctional", stringColor))
                {
                    _themeNormalBackColorFunctional = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه دکمه عملیاتی کوچک
        /// </summary>
        public static Color ThemeNormalBackColorFunctionalSmall
        {
            get
            {
                return ColorHelper.Parse(_themeNormalBackColorFunctionalSmall);
            }
            // On a failed write the previous colour string stays cached.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalBackColorFunctionalSmall", stringColor))
                {
                    _themeNormalBackColorFunctionalSmall = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم دسته بندی کالا در وضعیت معوق 
        /// </summary>
        public static Color ThemeDisabledlForeColorCategory
        {
            // The disabled-state foreground colour is parsed from its stored string on every read.
            get
            {
                return ColorHelper.Parse(_themeDisabledlForeColorCategory);
            }
            // The value is stored under the key "ThemeDisabledlForeColorCategory", spelled exactly
            // as it is written here; changing the spelling would stop the saved colour from being
            // found.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeDisabledlForeColorCategory", stringColor))
                {
                    _themeDisabledlForeColorCategory = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم کالا در وضعیت معوق
        /// </summary>
        public static Color ThemeDisabledlForeColorWare
        {
            get
            {
                return ColorHelper.Parse(_themeDisabledlForeColorWare);
            }
            // Same key-spelling dependency as the other ThemeDisabledl keys.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeDisabledlForeColorWare", stringColor))
                {
                    _themeDisabledlForeColorWare = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم دکمه عملیاتی در وضعیت معوق
        /// </summary>
        public static Color ThemeDisabledlForeColorFunctional
        {
            get
            {
                return ColorHelper.Parse(_themeDisabledlForeColorFunctional);
            }
            // The cached string changes only on a successful save.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeDisabledlForeColorFunctional", stringColor))
                {
                    _themeDisabledlForeColorFunctional = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم دکمه عملیاتی کوچک در وضعیت معوق
        /// </summary>
        public static Color ThemeDisabledlForeColorFunctionalSmall
        {
            get
            {
                return ColorHelper.Parse(_themeDisabledlForeColorFunctionalSmall);
            }
            // This key uses the same ThemeDisabledl spelling, which must stay unchanged.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeDisabledlForeColorFunctionalSmall", stringColor))
                {
                    _themeDisabledlForeColorFunctionalSmall = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه دسته بندی کالا در زمان انتخاب
        /// </summary>
        public static Color ThemeSelectedBackColorCategory
        {
            get
            {
                return ColorHelper.Parse(_themeSelectedBackColorCategory);
            }
            // The selected-state background colour is stored as text and parsed back on each get.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeSelectedBackColorCategory", stringColor))
                {
                    _themeSelectedBackColorCategory = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه کالا در زمان انتخاب
        /// </summary>
        public static Color ThemeSelectedBackColorWare
        {
            get
            {
                return ColorHelper.Parse(_themeSelectedBackColorWare);
            }
            // The ware selected-state colour is converted before it is saved.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeSelectedBackColorWare", stringColor))
                {
                    _themeSelectedBackColorWare = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه دکمه عملیاتی در زمان انتخاب
        /// </summary>
        public static Color ThemeSelectedBackColorFunctional
        {
            get
            {
                return ColorHelper.Parse(_themeSelectedBackColorFunctional);
            }
            // The cached colour string follows the config file only when the write succeeds.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeSelectedBackColorFunctional", stringColor))
                {
                    _themeSelectedBackColorFunctional = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه دکمه عملیاتی کوچک در زمان انتخاب
        /// </summary>
        public static Color ThemeSelectedBackColorFunctionalSmall
        {
            get
            {
                return ColorHelper.Parse(_themeSelectedBackColorFunctionalSmall);
            }
            // A failed write leaves the previous selected colour in effect.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeSelectedBackColorFunctionalSmall", stringColor))
                {
                    _themeSelectedBackColorFunctionalSmall = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم دسته بندی کالا در وضعیت عادی
        /// </summary>
        public static Color ThemeNormalForeColorCategory
        {
            get
            {
                return ColorHelper.Parse(_themeNormalForeColorCategory);
            }
            // The normal-state foreground colours are independent of the disabled ones; setting
            // one does not change the other.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalForeColorCategory", stringColor))
                {
                    _themeNormalForeColorCategory = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم کالا در وضعیت عادی
        /// </summary>
        public static Color ThemeNormalForeColorWare
        {
            get
            {
                return ColorHelper.Parse(_themeNormalForeColorWare);
            }
            // The colour text is saved first and cached only on success.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalForeColorWare", stringColor))
                {
                    _themeNormalForeColorWare = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم دکمه عملیاتی در وضعیت عادی
        /// </summary>
        public static Color ThemeNormalForeColorFunctional
        {
            get
            {
                return ColorHelper.Parse(_themeNormalForeColorFunctional);
            }
            // Parse and ToStringColor must stay inverse to each other so that a saved colour reads
            // back unchanged.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalForeColorFunctional", stringColor))
                {
                    _themeNormalForeColorFunctional = stringColor;
                }
            }
        }

        /// <summary>
        /// رنگ زمینه قلم دکمه عملیاتی کوچک در وضعیت عادی
        /// </summary>
        public static Color ThemeNormalForeColorFunctionalSmall
        {
            get
            {
                return ColorHelper.Parse(_themeNormalForeColorFunctionalSmall);
            }
            // The cache changes only when ConfigFileUtility.SetValue returns true.
            set
            {
                string stringColor = ColorHelper.ToStringColor(value);

                if (ConfigFileUtility.SetValue("ThemeNormalForeColorFunctionalSmall", stringColor))
                {
                    _themeNormalForeColorFunctionalSmall = stringColor;
                }
            }
        }
    } 
}
