/*
 * Binds the generic selectable base control to TableInfo items, adding no behaviour of its own.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView
{
    public class ucTableInfoMiddle : ucBaseGenericSelectableCotnrol<TableInfo>
    {
        public ucTableInfoMiddle()
        {
        }
    }
}
