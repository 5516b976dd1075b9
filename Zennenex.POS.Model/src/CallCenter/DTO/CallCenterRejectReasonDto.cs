namespace Zennenex.POS.Model.CallCenter.DTO
{
    /// <summary>
    /// A reject reason as the call center sends it to branches.
    /// </summary>
    public class CallCenterRejectReasonDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
