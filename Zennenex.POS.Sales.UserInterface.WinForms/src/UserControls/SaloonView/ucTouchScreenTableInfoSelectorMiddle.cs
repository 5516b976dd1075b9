/*
 * Touch-screen selector closed over TableInfo and ucTableInfo. It declares nothing beyond an empty
 * constructor, so the generic base does all the work.
 */
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView;

namespace Zennenex.POS.Sales.UserInterface.WinForms.UserControls.SaloonView
{
    public class ucTouchScreenTableInfoSelectorMiddle : ucBaseGenericTouchScreenItemSelector<TableInfo, ucTableInfo>
    {
        public ucTouchScreenTableInfoSelectorMiddle()
        {
        }
    }
}
