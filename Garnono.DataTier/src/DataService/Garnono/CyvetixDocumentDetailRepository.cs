/*
 * Sends one document article to a stored procedure. The formatted Debit and Credit text is
 * converted to decimals, and the account id and description are sent as string parameters.
 */
using System;
using System.Collections.Generic;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier.DataService.ExcetuteProcedure;

namespace Garnono.DataTier.DataService.Garnono
{
    /// <summary>
    /// Writes one voucher article by calling SetDocumetDetailInCyvetix.
    /// </summary>
    public class CyvetixDocumentDetailRepository : ICyvetixDocumetDetailRepository
    {
        ExceuteProcedure prodecureHandler;
        public CyvetixDocumentDetailRepository()
        {

            prodecureHandler = new ExceuteProcedure();

        }
        /// <summary>
        /// Returns true on success and otherwise throws with the error text, so a caller never
        /// receives false.
        /// </summary>
        public bool InsertDocumetDetail(CyvetixDocumentDetail cyvetixDocumentDetail,int transId)
        {
             Dictionary<string, object> p = new Dictionary<string, object>();
                p.Add("@Id", cyvetixDocumentDetail.Id);
                p.Add("@TransId", transId);
                p.Add("@ANO", cyvetixDocumentDetail.Id);
                // decimal.Parse uses the current culture and throws on empty or non-numeric text.
                p.Add("@Debit", decimal.Parse(cyvetixDocumentDetail.Debit.Replace(",", "")));
                // Removing the commas turns "1,250,000" into "1250000", which parses to 1250000. A
                // null Debit or Credit throws before the procedure runs.
                p.Add("@Credit", decimal.Parse(cyvetixDocumentDetail.Credit.Replace(",", "")));
                // The "Text" suffix makes this @AccountId sent as a string, so a null value
                // becomes an empty string.
                p.Add("@AccountIdText", cyvetixDocumentDetail.AccountId);
                // The @FPID parameter takes the detail's Year value.
                p.Add("@FPID", cyvetixDocumentDetail.Year);
                p.Add("@AdescText", cyvetixDocumentDetail.Description);
                var res = prodecureHandler.ExecuteNonQuery("SetDocumetDetailInCyvetix", p);

                if (res.Item1)
                    return true;
                else
                {
                    throw new Exception(res.Item2);
                }

        }
    }
}
