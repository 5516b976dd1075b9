/*
 * Flat data holder with no mapping attributes. It pairs step fields carrying the cda1 prefix with
 * action fields carrying the ca1 prefix, and names that would clash get a trailing 1.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class CustomConsoleDefaultActionStep
    {
        public int cda1StepID { get; set; }
        public int cda1ActionID { get; set; }
        public int cda1DefaultActionID { get; set; }
        public int cda1ActionIndex { get; set; }
        public bool cda1IsAsk { get; set; }
        public int ca1ActionID1 { get; set; }
        public string ca1Message { get; set; }
        public int ca1ActionIndex1 { get; set; }
        public bool ca1IsAsk1 { get; set; }
        public bool ca1IsEnabled { get; set; }
        public string ca1Name { get; set; }
    }
}
