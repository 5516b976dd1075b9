/*
 * Maps one CREDIT_CARD_TRANSACTION row. Each row belongs to a CreditCard through CreditCardId and
 * can record a branch, a user, a facture, a bank and the amount received from the bank. Nullable
 * flags mark gift charges and returned deductions, and an integer holds the transaction type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Sales.EntityModels
{
	[Table("CREDIT_CARD_TRANSACTION")]
	public class CreditCardTransaction : IEquatable<CreditCardTransaction>
	{
		[Key]
		[Column("TRANSACTION_ID")]
		public int Id { get; set; }
		/// <summary>
		/// Mapped to the CARD_ID column and paired with the CreditCard navigation below, so it
		/// holds the parent card's key. It is non-nullable, so every transaction must belong to a
		/// card.
		/// </summary>
		[Column("CARD_ID")]
		public int CreditCardId { get; set; }
		[Column("MEMBER_BRANCH_ID")]
		public int? MemberBranchId { get; set; }
		[Column("TRANSACTION_TIMEDATE_DT")]
		public DateTime? TransactionDateTime { get; set; }
		[Column("TRANSACTION_CREDIT_IN")]
		public int? TransactionAmount { get; set; }
		[Column("USERS_ID")]
		public int? UserId { get; set; }
		[Column("FACTURE_ID")]
		public int? FactureId { get; set; }
		[Column("BankAmountReceive")]
		public int? BankAmountReceive { get; set; }
		[Column("IsChargeCreditCardGift")]
		public bool? IsChargeCreditCardGift { get; set; }
		[Column("BankId")]
		public int? BankId { get; set; }
		[Column("IsReturnDeductionAmount")]
		public bool? IsReturnDeductionAmount { get; set; }
		[Column("TransactionType")]
		public int? TransactionType { get; set; }

		public virtual CreditCard CreditCard { get; set; }

		/// <summary>
		/// Compares Id only, like CreditCard.Equals. other is dereferenced directly, so it must not
		/// be null.
		/// </summary>
		public bool Equals(CreditCardTransaction other)
		{
			return (this.Id == other.Id);
		}
	}
}
