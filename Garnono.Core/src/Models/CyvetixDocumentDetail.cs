/*
 * One line of a Cyvetix document; debit, credit and date are kept as strings, and the year as a
 * number.
 */
namespace Garnono.Core.Models
{
    public class CyvetixDocumentDetail
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string Debit { get; set; }
        public string Credit { get; set; }
        public string AccountId { get; set; }
        public string Date { get; set; }
        public int Year { get; set; }
    }
}
