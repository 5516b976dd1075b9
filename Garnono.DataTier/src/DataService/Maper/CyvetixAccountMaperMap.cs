/*
 * Turns a result table into CyvetixAccountMaper items, one per row in table order. It reads the
 * Id, BranchId, AccountId, SellAccountId and RevenuePercentage columns by name.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Garnono.DataTier.DataService.Maper
{
    public class CyvetixAccountMaperMap
    {
        public List<CyvetixAccountMaper> Map(DataTable cyvetixExistInDataTier)
        {
            List<CyvetixAccountMaper> cyvetixAccountMapers = new List<CyvetixAccountMaper>();
            // An empty table gives an empty list. Each named column must exist in the table, or
            // the row indexer throws ArgumentException.
            if (cyvetixExistInDataTier.Rows.Count > 0)
                foreach (DataRow _garnonoAccountMap in cyvetixExistInDataTier.Rows)
                {
                    CyvetixAccountMaper pvAccount = new CyvetixAccountMaper();

                    // A NULL cell reads as DBNull, whose text is empty, so a NULL Id leaves the
                    // value 0. Non-numeric text makes int.Parse throw.
                    if (_garnonoAccountMap["Id"] != null && !string.IsNullOrEmpty(_garnonoAccountMap["Id"].ToString().Trim()))
                        pvAccount.Id = int.Parse(_garnonoAccountMap["Id"].ToString());

                    if (_garnonoAccountMap["BranchId"] != null && !string.IsNullOrEmpty(_garnonoAccountMap["BranchId"].ToString().Trim()))
                        pvAccount.BranchId = int.Parse(_garnonoAccountMap["BranchId"].ToString());

                    // A NULL AccountId becomes an empty string, not null.
                    if (_garnonoAccountMap["AccountId"] != null)
                        pvAccount.AccountId = _garnonoAccountMap["AccountId"].ToString();

                    if (_garnonoAccountMap["SellAccountId"] != null)
                        pvAccount.SellAccountId = _garnonoAccountMap["SellAccountId"].ToString();

                    // float.Parse uses the current culture's number format.
                    if (_garnonoAccountMap["RevenuePercentage"] != null && !string.IsNullOrEmpty(_garnonoAccountMap["RevenuePercentage"].ToString().Trim()))
                        pvAccount.RevenuePercentage = float.Parse(_garnonoAccountMap["RevenuePercentage"].ToString());

                   
                    cyvetixAccountMapers.Add(pvAccount);
                }
            return cyvetixAccountMapers;


        }


    }
}
