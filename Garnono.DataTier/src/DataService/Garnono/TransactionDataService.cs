/*
 * Posts the revenue share of a batch of branch invoices as an accounting transaction in the
 * Garnono database. CreateTransaction sums the invoice totals and applies the configured
 * percentage. It then builds one SQL batch with string.Format. The batch finds or creates today's
 * transaction header for the fiscal period and adds a debit article on the customer's account and
 * a credit article on the revenue account for the same amount. The batch runs on one command
 * inside a database transaction, which is committed on success and rolled back on any exception.
 */
using Garnono.Core.Args;
using Garnono.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace Garnono.DataTier.DataService.Garnono
{
    public class TransactionDataService : BaseDataService
    {
        /// <summary>
        /// Because this is false, placeholders {2} and {3} add the Id column to the header insert.
        /// Its value is computed as MAX(Id)+1 over the whole transaction table.
        /// </summary>
        const bool GARNONO_HAS_IDENTITY = false;
        public void CreateTransaction(List<Core.Models.ZennenexInvoice> factures, Core.Args.GarnonoConfigurationArgs config)
        {
            // Example: totals of 1,000,000 and 500,000 with RevenuePercentage 12.5 give 1,500,000
            // × 12.5 / 100 = 187,500. Convert.ToInt32 rounds any fraction to the nearest integer,
            // and a half goes to the even neighbour.
            var totalAmount = Convert.ToInt32((from f in factures select f.TotalPrice)
                            .Sum() * Convert.ToSingle(config.RevenuePercentage) / 100);
            // An empty list sums to 0, so the method returns before Min and Max, which throw on an
            // empty sequence. An amount that rounds to zero also posts nothing.
            if (totalAmount == 0 || factures.Count == 0) return; 

            // Both dates are written in the Persian calendar as the year, a two-digit month and a
            // two-digit day joined by hyphens; month 3 prints as 03.
            PersianCalendar calendar = new PersianCalendar();
            var minDateTime = factures.Min(f => f.Date);
            var maxDateTime = factures.Max(f => f.Date);
            var minDateTimeText = calendar.GetYear(minDateTime) + "-" + Convert.ToDouble(calendar.GetMonth(minDateTime)).ToString("00") + "-" + Convert.ToDouble(calendar.GetDayOfMonth(minDateTime)).ToString("00");
            var maxDateTimeText = calendar.GetYear(maxDateTime) + "-" + Convert.ToDouble(calendar.GetMonth(maxDateTime)).ToString("00") + "-" + Convert.ToDouble(calendar.GetDayOfMonth(maxDateTime)).ToString("00");
            
            // This description is also the key for reusing a header. The script matches TDesc
            // exactly for the server's current date and the fiscal period. A second run on the
            // same day for the same date range therefore adds two more articles to the existing
            // transaction instead of creating a new one.
            string DESCRIPTION = " بابت درصد از فروش شعبه از تاریخ " + minDateTimeText + " تا تاریخ " + maxDateTimeText;
         
            // The header's SanadNo, and its text copy in TRes, are MAX(SanadNo)+1 within the
            // fiscal period, or 1 for the first header. The new Id is read back through OUTPUT
            // into a table variable. Article ids continue from MAX(Id)+1 within the transaction,
            // starting at 1. The debit and credit rows take consecutive ids and carry equal
            // amounts.
            string commandText = "";
            // {0} and {6} sit inside N'...' with their single quotes doubled. {16} and {27} stand
            // unquoted, so ADesc receives exactly the text ToSqlUnicodeString returns. totalAmount
            // is an int, so its text has no decimal separator. Both articles take FAccId from the
            // customer. CostCenter and AB3 come from the matching floating account, and Project
            // comes from the project account.
            commandText += string.Format(
                      @"

-----------------------------------------------------
-- GetSyncRevenueTransactionCommandText
-----------------------------------------------------

DECLARE @TransactionId int
SET @TransactionId = (SELECT TOP 1 Id FROM dbo.__Transaction__
	WHERE Convert(DATE, SDate) = Convert(DATE, GETDATE())
    AND TDesc = N'{0}'
    AND FPId = {1}
	)
IF @TransactionId IS NULL
BEGIN

    DECLARE @OutputTbl TABLE (ID INT) -- to store the OUTPUT INSERTED.ID 

    INSERT INTO dbo.__Transaction__
        (  {2}
          SanadNo,
          DCode,
          SCode,
          TDate,
          SDate,
          TStatus,
          Committed,
          Balanced,
          TCategory,
          Type,
          UserId,
          UserId1,
          FPId,
          TDesc,
          LRes,
          DRes,
          TRes
        )

    OUTPUT INSERTED.Id INTO @OutputTbl(ID) -- to get the new ID to set @TransactionId to

    VALUES  (  {3}
          (SELECT ISNULL(MAX(SanadNo),0) + 1 FROM dbo.__Transaction__ WHERE FPId = {4}) , -- SanadNo - int
          0 , -- DCode - int
          0 , -- SCode - int
          GETDATE() , -- TDate - datetime
          GETDATE() , -- SDate - datetime
          0 , -- TStatus - smallint
          0 , -- Committed - smallint
          1 , -- Balanced - bit
          0 , -- TCategory - smallint
          0 , -- Type - smallint
          1 , -- UserId - int
          0 , -- UserId1 - int
          {5} , -- FPId - smallint
          N'{6}' , -- TDesc - nvarchar(1024)
          0 , -- LRes - smallint
          0.0 , -- DRes - float
         (select CAST ((SELECT ISNULL(MAX(SanadNo),0) + 1 FROM dbo.__Transaction__ WHERE FPId = {7}) AS nvarchar(32)))  -- TRes - nvarchar(32)
        )

    SET @TransactionId = (SELECT MAX(ID) FROM @OutputTbl) -- do not use SCORE_IDENTITY here because there might be no INDENTITY columns defined

END

---------------------------------------
-- find the correct id for new article
---------------------------------------

DECLARE @ArticleId int
SET @ArticleId = (SELECT MAX(Id)+1 FROM dbo.__Article__
	WHERE TransId = @TransactionId
	)
IF @ArticleId IS NULL
BEGIN SET @ArticleId = 1 END

-----------------------------------
-- add the DEBIT & CREDIT articles
-----------------------------------

INSERT INTO dbo.__Article__
        ( Id ,
          TransId ,
          ANo ,
          Debit ,
          Credit ,
          AccountId ,
          FAccId ,
          CostCenter ,
          Project ,
          AB3 ,
          AB4 ,
          PayType ,
          CheckId ,
          CashTransId ,
          InvSPId ,
          InvSTId ,
          InvSTAId ,
          InvBalId ,
          InvResId ,
          InvMTId ,
          UserId ,
          ADesc ,
          ANote ,
          CurrencyVal ,
          CurrencyId ,
          FPId ,
          LRes ,
          DRes ,
          TRes ,
          DDiff ,
          Intrest ,
          CRate ,
          BdgId
        )
VALUES  ( @ArticleId , -- Id - int
          @TransactionId , -- TransId - int
          @ArticleId , -- ANo - int
          {8} , -- Debit - float
          0.0 , -- Credit - float
          (SELECT AccId FROM dbo.__Customer__ WHERE Id = {9} AND FPId = {10}) , -- AccountId - nvarchar(64)
          (SELECT FAccId FROM dbo.__Customer__ WHERE Id = {11} AND FPId = {12}) , -- FAccId - int
          {13} , -- CostCenter - int
          {14} , -- Project - int
          {15} , -- AB3 - int
          0 , -- AB4 - int
          0 , -- PayType - smallint
          0 , -- CheckId - int
          0 , -- CashTransId - int
          0 , -- InvSPId - int
          0 , -- InvSTId - int
          0 , -- InvSTAId - int
          0 , -- InvBalId - int
          0 , -- InvResId - int
          0 , -- InvMTId - int
          1 , -- UserId - int
          {16} , -- ADesc - nvarchar(512)
          N'' , -- ANote - nvarchar(128)
          {17} , -- CurrencyVal - float
          0 , -- CurrencyId - smallint
          {18} , -- FPId - smallint
          0 , -- LRes - smallint
          0.0 , -- DRes - float
          N'' , -- TRes - nvarchar(16)
          0 , -- DDiff - smallint
          0.0 , -- Intrest - float
          1 , -- CRate - float
          0  -- BdgId - int
        )
,
        ( @ArticleId + 1 , -- Id - int
          @TransactionId , -- TransId - int
          @ArticleId + 1 , -- ANo - int
          0.0 , -- Debit - float
          {19}, -- Credit - float
          (SELECT FullId FROM dbo.__Account__  WHERE id = {20} AND FPId = {21}), -- AccountId - nvarchar(64)
          (SELECT FAccId FROM dbo.__Customer__ WHERE Id = {22} AND FPId = {23}) , -- FAccId - int
          {24}, -- CostCenter - int
          {25} , -- Project - int
          {26} , -- AB3 - int
          0 , -- AB4 - int
          0 , -- PayType - smallint
          0 , -- CheckId - int
          0 , -- CashTransId - int
          0 , -- InvSPId - int
          0 , -- InvSTId - int
          0 , -- InvSTAId - int
          0 , -- InvBalId - int
          0 , -- InvResId - int
          0 , -- InvMTId - int
          1 , -- UserId - int
          {27} , -- ADesc - nvarchar(512)
          N'' , -- ANote - nvarchar(128)
          {28} , -- CurrencyVal - float
          0 , -- CurrencyId - smallint
          {29} , -- FPId - smallint
          0 , -- LRes - smallint
          0.0 , -- DRes - float
          N'' , -- TRes - nvarchar(16)
          0 , -- DDiff - smallint
          0.0 , -- Intrest - float
          1 , -- CRate - float
          0  -- BdgId - int
        )
"
, DESCRIPTION.Replace("'", "''")                    // 0
, config.FP.Id                                      // 1
, GARNONO_HAS_IDENTITY ? "" : "Id,"                 // 2
, GARNONO_HAS_IDENTITY ? "" : "(SELECT MAX(Id)+1 FROM dbo.__Transaction__), -- Id - int "  // 3
, config.FP.Id                                      // 4
, config.FP.Id                                      // 5
, DESCRIPTION.Replace("'", "''")                    // 6
, config.FP.Id                                      // 7
, totalAmount                                       // 8
, config.Customer.Id                                // 9
, config.FP.Id                                      // 10

, config.Customer.Id                                // 11
, config.FP.Id                                      // 12

, config.RevenueDebitFloatingAccount.Id             // 13
, config.RevenueProjectAccount.Id                   // 14
, config.RevenueDebitFloatingAccount.Id             // 15

, DESCRIPTION.ToSqlUnicodeString() // 16
, totalAmount                      // 17
, config.FP.Id                     // 18
, totalAmount                      // 19

, config.RevenueAccount.Id         // 20
, config.FP.Id                     // 21

, config.Customer.Id               // 22
, config.FP.Id                     // 23

, config.RevenueCreditFloatingAccount.Id // 24
, config.RevenueProjectAccount.Id        // 25
, config.RevenueCreditFloatingAccount.Id // 26
, DESCRIPTION.ToSqlUnicodeString()       // 27

, totalAmount                            // 28
, config.FP.Id                           // 29
        );


            // The connection is opened on the database named by config.GarnonoDb.Name and disposed
            // when the block ends.
            using (var dataLayer = new Connection(config.GarnonoDb.Name))
            {
                // The command carries its own transaction, so the header and both articles are
                // committed together or not at all.
                var command = dataLayer.GetCommandWithTransaction(commandText);
                try
                {
                    command.ExecuteNonQuery();
                    command.Transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback undoes every insert made by the batch. The caller then receives a
                    // new Exception that carries only the original message.
                    command.Transaction.Rollback();
                    throw new Exception(ex.Message);
                }
            }
        }
    }
}
