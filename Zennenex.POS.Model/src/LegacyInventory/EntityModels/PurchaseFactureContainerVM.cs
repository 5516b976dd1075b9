/*
 * Declares a view-model type with no properties and a parameterless constructor that sets nothing.
 */
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class PurchaseFactureContainerVM
    {
        public PurchaseFactureContainerVM()
        {

        }
    }


}
