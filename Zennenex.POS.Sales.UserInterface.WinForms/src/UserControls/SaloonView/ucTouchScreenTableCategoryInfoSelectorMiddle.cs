/*
 * Touch-screen selector whose base type arguments are TableCategoryInfo and ucTableCategoryInfo.
 * The empty constructor leaves all selection behaviour to the generic base.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView;

namespace Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView
{
    public class ucTouchScreenTableCategoryInfoSelectorMiddle : ucBaseGenericTouchScreenItemSelector<TableCategoryInfo, ucTableCategoryInfo>
    {
        public ucTouchScreenTableCategoryInfoSelectorMiddle()
        {
        }
    }
}
