/*
 * Pairs an account id with a price held as a 64-bit integer.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class LegacyArticle
    {
        public int AccountId { get; set; }
        public Int64 Price { get; set; }

    }
}
