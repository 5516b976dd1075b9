/*
 * A named filter value; the value is untyped, so callers must cast it.
 */
namespace Zennenex.Reporting.Base.Business
{
    public class Filter
    {
        public string Name { get; set; }
        public object Value { get; set; }        
    }
}
