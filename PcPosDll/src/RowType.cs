/*
 * Row visibility: Private is 1, Public is 2.
 */
namespace PcPosDll
{
    public enum RowType
    {
        Private = 1,
        Public = 2
    }
}
