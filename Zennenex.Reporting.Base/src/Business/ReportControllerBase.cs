/*
 * Root of report controllers: a name plus a typed filter collection.
 */
namespace Zennenex.Reporting.Base.Business
{
    public abstract class ReportControllerBase<T> where T : FilterCollectionBase
    {
        public abstract T Filters { get; }
        public abstract string ReportName { get; }
    }
}
