namespace Zennenex.POS.Model.ControlCenter.EntityModels
{
    /// <summary>
    /// Each hundred block covers one area: 1xx legacy inventory, 2xx inventory, 3xx users, 4xx
    /// members, 5xx factures, 6xx inventory factures. Add new members inside their area's block and
    /// keep existing numbers.
    /// </summary>
    public enum UpdatedDataType
    {
        None = 0,

        #region LegacyInventory

        Ware = 101,
        WareCategory = 102,
        Description = 103,
        Menu = 104,
        GiveFoodPlace = 105,

        WareLegacy = Ware,
        Ware_NotFound = 111,
        WareNotFound = Ware_NotFound,
        WareCategory_NotFound = 112,
        DescriptionNotFound = 113,
        Menu_NotFound = 114,
        MenuNotFound = Menu_NotFound,
        GiveFoodPlace_NotFound = 115,

        #endregion

        #region Inventory

        Inventory = 201,

        Item = 202,

        ItemCategory = 203,

        Unit = 204,

        UnitRelation = 205,

        Account = 206,

        LegacyInventory = Inventory,
        InventoryLegacy = Inventory,
        LegacyItem = Item,
        ItemLegacy = Item,
        LegacyItemCategory = ItemCategory,
        LegacyUnit = Unit,
        Accounts = Account,
        Accounting = Account,
        Account_ParentsAccount = 211,
        CostAccount = 212,
        Inventories = 213,
        InventoryItems = 214,
        InventoryItemCategories = 215,

        #endregion

        #region User controll
        User = 301,

        UserGroup = 302,

        OwnerUser = User,
        UserNotFound = 311,
        UserGroup_NotFound = 312,
        #endregion

        #region Member

        Member = 401,

        MemberKind = 402,

        MemberIntroductionMethod = 403,

        Region = 404,

        Driver = 405,

        DriverCategory = 406,

        BankPos = 407,

        CompanyCard = 408,

        DiscountGroup = 409,

        MemberNotFound = 411,
        RegionNotFound = 412,
        FactureOutputPersonNotFound = 413,
        BankPosNotFound = 414,
        CompanyCardNotFound = 415,
        #endregion

        #region Facture

        Facture = 501,

        FacturePreviousVersion = 502,

        OnlineOrder = 503,

        FactureNotFound = 511,
        Facture_BankPos = 512,
        Facture_CompanyCard = 513,
        Facture_FactureOutput = 514,
        Facture_Member = 515,
        Facture_NullFactureContainerList = 516,
        OnlineOrderDetailNotFound = 517,

        #endregion

        #region InventoryFacture

        PurchaseFacture = 601,

        ReturnPurchaseFacture = 602,

        ExitAssignment = 603,

        CostFacture = 604,

        UtilizableExitAssignment = 605,

        InventoryTransactionEdit = 606,

        InventoryTransactionDelete = 607,

        WareReceiptEdit = 608,

        WareReceiptDelete = 609,

        WareReceipt = WareReceiptEdit,

        WareTransactionEdit = 610,

        WareTransactionDelete = 611,

        #endregion 
    }
}
