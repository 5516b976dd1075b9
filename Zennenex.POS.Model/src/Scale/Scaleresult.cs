/*
 * One weight reading with a success flag and message text.
 */
namespace Zennenex.POS.Model.Scale
{
    public class ScaleResult
    {
        public double Weight { get; set; }
        public bool IsSuccessful { get; set; }
        public string Message { get; set; }
    }
}
