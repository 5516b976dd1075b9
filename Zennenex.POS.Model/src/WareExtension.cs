/*
 * Carries a single optional int price, Price2, which may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model
{
    public class WareExtension
    {

        public int? Price2 { get; set; }


    }
}
