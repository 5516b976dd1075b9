/*
 * Holds a table name with an integer ID and nothing more.
 */
namespace Zennenex.POS.Entity
{
    public class LogExceptionTable
    {
        public int Id { get; set; }
        public string TableName { get; set; }
    }
}
