/*
 * Builds one T-SQL batch and runs it in a single transaction. The batch first inserts a header row
 * into __MasterMIO__. Then, for each item request, it adds a line row in __MasterMIOItems__ and a
 * schedule row in __MIOItemShedule__. Argument values are interpolated straight into the SQL text.
 * New keys are computed inside the batch as MAX(Id)+1 and held in SQL variables, so line and
 * schedule rows can point back to their header and line. The caller gets true after commit, or
 * false after rollback and logging.
 */
using Garnono.Common;
using Garnono.Core.Models;
using System.Collections.Generic;
using Garnono.Core;
using System.Data.SqlClient;
using System.Text;
using Garnono.Core.Extensions;

namespace Garnono.DataTier.DataService.Garnono
{
    /// <summary>
    /// Data layer class that stores item requests in the database.
    /// </summary>
    public class ItemRequestDataService : BaseDataService
    {

        #region Methods

        /// <summary>
        /// customerId is used only in subqueries that copy that customer's AccId and FAccId into
        /// the header, and fp.Id is written to FPId on every row. An empty itemRequests list still
        /// inserts the header row, with no items.
        /// </summary>
        public bool CreateItemRequests(List<ZennenexItemRequest> itemRequests,string garnono,  FiscalPeriod fp, int customerId, int salesAccountId, int salesFloatingAccountId, int costCenterFloatingAccountId, int stockroomId)
        {
            var sqlBuilder = new StringBuilder();
            
            // @maxId is used as both Id and MNo here, and later as MId in every item and schedule
            // row. For example, if the table's highest Id is 41, the header becomes 42, and all
            // rows from this call reference 42.
            sqlBuilder.Append(
                $@"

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
");

            // Declared once, before the loop, because T-SQL does not allow a variable to be
            // declared twice in one batch. Each loop iteration only SETs them again.
            sqlBuilder.AppendLine("DECLARE @maxItemId INT");
            sqlBuilder.AppendLine("DECLARE @maxItemScheduleId INT");

            foreach (var itemRequest in itemRequests)
            {
                // Falls back to SecondaryUnitId only when PrimaryUnitId is 0. For example, Primary
                // 0 and Secondary 5 gives 5, while Primary 3 gives 3.
                var unitId = itemRequest.PrimaryUnitId != 0 ? itemRequest.PrimaryUnitId : itemRequest.SecondaryUnitId;

                // Each MAX(Id)+1 sees the rows inserted earlier in the same batch, so three
                // requests get consecutive line Ids such as 10, 11, 12. Each schedule row links to
                // its line through @maxItemId and takes PrimaryQuantity as both Amount and
                // AAmount. IDENTITY_INSERT is switched on so SQL Server accepts the explicit Id,
                // and switched off again after each insert.
                sqlBuilder.AppendLine($@"
                     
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
          {itemRequest.GarnonoId} , -- MerchId - int
          {itemRequest.PrimaryQuantity} , -- Amount - float
          0 , -- AAmount - float
          {stockroomId} , -- StockId - int
          {unitId} , -- UnitId - smallint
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
          {itemRequest.PrimaryQuantity}, --Amount - float
          {itemRequest.PrimaryQuantity}, --AAmount - float
          GETDATE(), --DDate - datetime
          1, --DWay - int
          0, --DType - int
          '' --DDesc - nvarchar128
        )
set identity_insert dbo.__MIOItemShedule__ off
                    ");
            }

            using (var db = new Connection(garnono))
            {
                // The whole batch runs as one command inside the command's transaction, so the
                // header, lines and schedules are committed or discarded together.
                var cmd = db.GetCommandWithTransaction(sqlBuilder.ToString());
                try
                {
                    cmd.ExecuteNonQuery();
                    cmd.Transaction.Commit();
                    return true;
                }
                catch (System.Exception ex)
                {
                    // Rolling back on any exception leaves no header without its items. The error
                    // messages go only to the log, and the caller receives just false.
                    cmd.Transaction.Rollback();
                    HelperClass.Log(ExceptionExtensions.FetchMessages(ex));
                    return false;
                }
            }
        }
        
        #endregion
    }
}
