/*
 * Maps one CREDIT_CARD row: the owning member and branch, who created and deleted it and when, an
 * integer credit amount, an activity flag and a flag for returning a remaining amount. It also
 * exposes the card's CreditCardTransaction rows as a collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Sales.EntityModels
{
	[Table("CREDIT_CARD")]
	public class CreditCard : IEquatable<CreditCard>
	{
		[Key]
		[Column("CARD_ID")]
		public int Id { get; set; }
		[Column("MEMBER_ID")]
		public int MemberId { get; set; }
		[Column("MEMBER_BRANCH_ID")]
		public int MemberBranchId { get; set; }
		[Column("USERS_CREATE_ID")]
		public int? UserCreateId { get; set; }
		[Column("USERS_DEL_ID")]
		public int? UserDeleteId { get; set; }
		[Column("CARD_CREATE_TIMEDATE_DT")]
		public DateTime? CreatedOn { get; set; }
		[Column("CARD_DEL_TIMEDATE_DT")]
		public DateTime? Deletedon { get; set; }
		[Column("CARD_CREDIT_IN")]
		public int? CreditAmount { get; set; }
		[Column("CARD_ACTIVITY_BL")]
		public bool? IsActive { get; set; }
		[Column("IsReturnRemainAmount")]
		public bool IsReturnRemainAmount { get; set; }

		public ICollection<CreditCardTransaction> CreditCardTransactions { get; set; }

		/// <summary>
		/// Equality looks at the key alone, so two instances with the same Id are equal even if
		/// every other field differs. other must not be null, because its Id is read without a
		/// check.
		/// </summary>
		public bool Equals(CreditCard other)
		{
			return (this.Id == other.Id);
		}
	}
}
