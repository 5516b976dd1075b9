/*
 * Pairs the current and previous versions of one container row so that callers can tell whether
 * its ware quantity changed and by how much. A missing version on either side counts as a change,
 * and the quantity of a missing version is taken as 0, so a row with no previous version shows its
 * whole current quantity as added.
 */
using Zennenex.POS.PrintController.BaseClasses;
namespace Zennenex.POS.PrintController
{
    public class FactureContainerPair
    {
        public FactureContainerPair(MultiFolderDataSet.FACTURE_CONTAINERRow currentVersion, MultiFolderDataSet.FACTURE_CONTAINERRow previousVersion)
        {
            CurrentVersion = currentVersion;
            PreviousVersion = previousVersion;
        }

        public bool IsChanged
        {
            get
            {
                // A pair with either side absent, such as a newly added or removed row, is always
                // reported as changed.
                if (this.PreviousVersion == null || this.CurrentVersion == null)
                {
                    return true;
                }
                if (this.PreviousVersion.IsFACTURE_CONTAINER_WARE_QUANTITY_VCNull() ||
                    this.CurrentVersion.IsFACTURE_CONTAINER_WARE_QUANTITY_VCNull())
                {
                    return true;
                }
                // Plain equality on the two quantity values, so 2 and 2 give false and 2 and 3
                // give true.
                return !(this.PreviousVersion.FACTURE_CONTAINER_WARE_QUANTITY_VC == this.CurrentVersion.FACTURE_CONTAINER_WARE_QUANTITY_VC);
            }
        }
        public MultiFolderDataSet.FACTURE_CONTAINERRow CurrentVersion { get; private set; }
        public MultiFolderDataSet.FACTURE_CONTAINERRow PreviousVersion { get; private set; }

        public double CurrentQuantity
        {
            get { return CurrentVersion?.FACTURE_CONTAINER_WARE_QUANTITY_VC ?? 0; }
        }

        public double PreviousQuantity
        {
            get { return PreviousVersion?.FACTURE_CONTAINER_WARE_QUANTITY_VC ?? 0; }
        }

        public string PreviousQuantityString
        {
            get
            {
                if (PreviousVersion != null)
                {
                    return PreviousVersion.FACTURE_CONTAINER_WARE_QUANTITY_VC.ToString();
                }
                // The dash marks "no previous version"; a previous row always prints its quantity.
                return "-";
            }
        }
        /// <summary>
        /// For example, previous 2 and current 5 give 3; with no previous row and current 5 the
        /// result is 5, and with no current row and previous 2 it is -2.
        /// </summary>
        public double AddedQuantity => CurrentQuantity - PreviousQuantity;
    }
}
