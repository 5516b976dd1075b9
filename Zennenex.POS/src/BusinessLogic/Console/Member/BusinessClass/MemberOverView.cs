/*
 * Carries the data for a member's summary board: invoice and debit totals, last order items,
 * favourite wares and two display strings about remaining discount group shares.
 * GetMemberFavourites fills only the parts that the current settings switch on.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Member.BusinessClass
{
    public class MemberOverView
    {
        public double TotalInvoicePrice { get; set; }
        public List<MemberSummaryBoardLastOrderItem> LastInvoice { get; set; }
        public double TotaldebitPrice { get; set; }
        public List<MemberSummaryBoardFavoriteWares> FavoriteWares { get; set; }
        public string MemberShareTime { get; set; }
        public string MemberRemainingShare { get; set; }
    }
}
