/*
 * Writes a batch of items into the Garnono database as one header record, plus one item row and
 * one schedule row per item, all in a single transaction. CreateItemRequests builds the whole
 * T-SQL batch as one string. The header insert computes its Id into @maxId. Each item's inserts
 * reuse @maxId as their parent and pass their own new item Id on to the schedule row. Values are
 * placed directly into the text, and success is reported as a bool rather than by throwing.
 */
using Garnono.Common;
using Garnono.Common.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;

namespace Garnono.DataTier.DataService.Garnono
{
    public class ItemDataService : BaseDataService
    {
        /// <summary>
        /// Passes empty database, table and column names to the base class; the connection string
        /// is given to CreateItemRequests instead.
        /// </summary>
        public ItemDataService() : base("", "", "")
        {
        }



        public bool CreateItemRequests(List<ZennenexItem> items, string garnono, FiscalPeriod fp, int customerId, int salesAccountId, int salesFloatingAccountId, int costCenterFloatingAccountId, int stockroomId)
        {

            string query = "";

            // Each new Id is the table's largest Id plus one, or 1 on an empty table, and MNo
            // copies the same number. The customer's two account columns are looked up by
            // subqueries on customerId, and the fiscal period Id is stamped on the header.
            query += $@"

DECLARE @maxId INT
SET @maxId = (SELECT ISNULL(MAX(Id) , 0) + 1 FROM __MasterMIO__)
 
INSERT INTO dbo.__MasterMIO__
        ( Id ,
          MNo ,
          RefNo ,
          MDate ,
          MType ,
          SType ,
          MCommit ,
          AccId ,
          AB0 ,
          AB1 ,
          AB2 ,
          AB3 ,
          AB4 ,
          AccId1 ,
          AB01 ,
          AB11 ,
          AB21 ,
          AB31 ,
          AB41 ,
          CId ,
          Total ,
          Discount ,
          Expense ,
          SC ,
          MStatus ,
          MDesc ,
          UserId ,
          UserId1 ,
          FPId
        )
VALUES  ( @maxId , -- Id - int
          @maxId , -- MNo - nvarchar(16)
          N'1' , -- RefNo - nvarchar(16)
          GETDATE() , -- MDate - datetime
          30 , -- MType - smallint
          1 , -- SType - smallint
          0 , -- MCommit - smallint
          0 , -- AccId - nvarchar(64)
          0 , -- AB0 - int
          0 , -- AB1 - int
          0 , -- AB2 - int
          0 , -- AB3 - int
          0 , -- AB4 - int
          (SELECT AccId FROM dbo.__Customer__ WHERE Id = {customerId}) , -- AccId1 - nvarchar(64)
          (SELECT FAccId FROM dbo.__Customer__ WHERE Id = {customerId}) , -- AB01 - int
          {costCenterFloatingAccountId} , -- AB11 - int
          {salesFloatingAccountId} , -- AB21 - int
          0 , -- AB31 - int
          0 , -- AB41 - int
          0 , -- CId - int
          0.0 , -- Total - float
          0.0 , -- Discount - float
          0.0 , -- Expense - float
          0 , -- SC - smallint
          0 , -- MStatus - smallint
          N'' , -- MDesc - nvarchar(512)
          0 , -- UserId - int
          0 , -- UserId1 - int
          {fp.Id}  -- FPId - smallint
        ) 


";

            // The variables are declared once before the loop because T-SQL does not allow a name
            // to be declared twice in one batch; each item only SETs them again.
            query += "DECLARE @maxItemId INT";
            query += " DECLARE @maxItemScheduleId INT";


            foreach (ZennenexItem i in items)
            {

                // Falls back to the secondary unit when the primary unit is 0; for example,
                // primary 0 and secondary 4 give unit 4. The quantity written is still
                // PrimaryQuantity.
                int primaryoruSecondary = i.PrimaryUnitId != 0 ? i.PrimaryUnitId : i.SecondaryUnitId;

                // Quantities are formatted with the invariant culture, so 2.5 is written as 2.5
                // rather than 2,5, which the SQL text would read as two values. Identity insert is
                // switched on only around the schedule insert so its explicit Id is accepted, and
                // switched off again before the next item.
                query += $@"

                     
SET @maxItemId = (SELECT ISNULL(MAX(Id) , 0) + 1 FROM __MasterMIOItems__)

INSERT INTO dbo.__MasterMIOItems__
        ( Id ,
          MId ,
          MerchId ,
          Amount ,
          AAmount ,
          StockId ,
          UnitId ,
          Total ,
          MADesc ,
          CVal ,
          CId ,
          VTax ,
          Discount ,
          RCVal ,
          FPId ,
          IStatus ,
          MAcc ,
          MAB0 ,
          MAB1 ,
          MAB2 ,
          MAB3 ,
          MAB4 ,
          METotal
        )
VALUES  ( @maxItemId , -- Id - int
          @maxId  , -- MId - int
          {i.GarnonoId} , -- MerchId - int
          {Convert.ToString(i.PrimaryQuantity, CultureInfo.InvariantCulture)} , -- Amount - float
          0 , -- AAmount - float
          {stockroomId} , -- StockId - int
          {primaryoruSecondary} , -- UnitId - smallint
          0.0 , -- Total - float
          N'' , -- MADesc - nvarchar(255)
          0.0 , -- CVal - float
          0 , -- CId - smallint
          0.0 , -- VTax - float
          0.0 , -- Discount - float
          0.0 , -- RCVal - float
          {fp.Id} , -- FPId - smallint
          0 , -- IStatus - int
          {salesAccountId} , -- MAcc - int
          0 , -- MAB0 - int
          {costCenterFloatingAccountId} , -- MAB1 - int
          0 , -- MAB2 - int
          0 , -- MAB3 - int
          0 , -- MAB4 - int
          0.0  -- METotal - float
        )

                     
SET @maxItemScheduleId = (SELECT ISNULL(MAX(Id) , 0) + 1 FROM __MIOItemShedule__)

set identity_insert dbo.__MIOItemShedule__ on

INSERT INTO dbo.__MIOItemShedule__
        ( Id ,
          MId ,
          MAId ,
          Amount ,
          AAmount ,
          DDate ,
          DWay ,
          DType ,
          DDesc
        )
VALUES  ( @maxItemScheduleId , -- Id - int
          @maxId  , -- MId - int (MasterMIO.PK)
          @maxItemId, --MAId - int (MasterMIOItem.PK)
          {Convert.ToString(i.PrimaryQuantity, CultureInfo.InvariantCulture)}, --Amount - float
          {Convert.ToString(i.PrimaryQuantity, CultureInfo.InvariantCulture)}, --AAmount - float
          GETDATE(), --DDate - datetime
          1, --DWay - int
          0, --DType - int
          '' --DDesc - nvarchar128

        )
set identity_insert dbo.__MIOItemShedule__ off

                    ";
            }








            // The whole batch runs as one command inside the transaction created along with it.
            using (Connection c = new Connection(garnono))
            {
                SqlCommand cmd = c.GetCommandWithTransaction(query);

                // With an empty list only the header is inserted, and the method still returns
                // true. Any exception rolls back every insert in the batch and yields false.
                try
                {
                    cmd.ExecuteNonQuery();
                    cmd.Transaction.Commit();
                    return true;
                }
                catch (Exception)
                {
                    cmd.Transaction.Rollback();
                    return false;
                }

            }

        }
    }
}
