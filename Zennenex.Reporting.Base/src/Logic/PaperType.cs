/*
 * Names the two paper sizes a printable report can target.
 */
namespace Zennenex.Reporting.Base.Logic
{
    public enum PaperType
    {
        A4,
        EightCentimeter,
    }
}
