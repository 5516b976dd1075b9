namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// One flat row of the FactureOutPutKindGetAll procedure: a driver category joined with one of
    /// its drivers.
    /// </summary>
    public class CourierCategoryWithRelatedInfo
    {
        public int FACTURE_OUTPUT_KIND_ID { get; set; }
        public string FACTURE_OUTPUT_KIND_NAME_VC { get; set; }
        public int FACTURE_OUTPUT_KIND_TYPE_ID { get; set; }
        public int FACTURE_OUTPUT_ID { get; set; }
        public string FACTURE_OUTPUT_NAME_VC { get; set; }
        public int FactureOutputState { get; set; }
        public int TableShape { get; set; }
        public bool IsActive { get; set; }
        public string Description { get; set; }
    }
}
