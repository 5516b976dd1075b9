using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.Infrastructure.Enums
{
    public enum DeviceCategoryEnum
    {
        Undefined,
        Pc,
        Waiter,
        DigitalMenu,
        DigitalMenuManager,
        NormalAndroid,
        // The names Zennenex.POS's DeviceService gives the same devices: web clients are PCs, waiters'
        // handhelds are mobiles, digital menus run on tablets.
        Web = Pc,
        Mobile = Waiter,
        Tablet = DigitalMenu,
        MenuManager = DigitalMenuManager
    }

    public enum LorviroButtonCategory
    {
        Category,
        Ware,
        Functional,
        FunctionalSmall,
        Custom
    }

    public enum LorviroButtonState
    {
        Normal,
        Selected,
        Disabled
    }

    public enum LorviroButtonType
    {
        LorviroButton,
        LorviroRadioButton,
        LorviroCheckBox
    }

    public enum WareStatusEnum
    {
        /// <summary>
        /// Values are explicit, so they can be stored as integers; keep these numbers when
        /// reordering or adding members.
        /// </summary>
        [Description("فعال")] Active = 0,
        [Description("غیر فعال موقت")] Deactive = 1,
        [Description("غیر فعال دائم")] DeactiveForever= 2
    }


    /// <summary>
    /// Members have implicit values 0 to 2, so inserting a member in the middle shifts the numbers
    /// of all later members.
    /// </summary>
    public enum SessionCloseTypeEnum
    {
        Logout,
        Expired,
        Killed,
        // As Zennenex.POS's session service names them: closed by the user, or by the system when a newer
        // session replaces it.
        Manual = Logout,
        Automatic = Killed,
    }

    /// <summary>
    /// None is 0, the default for an unset field.
    /// </summary>
    public enum OnlinePayType
    {
        None,
        BistPay,
        Parsian,
        Token,
        Bmi
    }
}
