using System;

namespace Zennenex.POS.PrintController
{
    /// <summary>What changed in an order since its last kitchen print; every edit carries IsEdited.</summary>
    [Flags]
    public enum OrderEditStatus
    {
        FirstTime = 0,
        IsEdited = 1,
        InvoiceOrder = IsEdited | 2,
        Items = IsEdited | 4,
        ExtraQuantity = IsEdited | 8,
        ServiceKindEdit = IsEdited | 16,
        OnlyService = IsEdited | 32
    }
}
