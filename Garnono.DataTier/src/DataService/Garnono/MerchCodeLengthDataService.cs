/*
 * Reads and writes the configured length of each merchandise-code level in a
 * `__MerchCodeLengthEx__` table of the database named by `_garnono`. The lengths are cached in a
 * seven-slot array indexed by level. `CreateMerchCodeLength` writes one row per level for each of
 * the four top-level groups in a single transaction. It then rereads the table through
 * `ReadGarnonoMerchCodeLength`, so the returned array reflects what was stored.
 */
using Garnono.Common;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Garnono.DataTier.DataService.Garnono
{
    public class MerchCodeLengthDataService : BaseDataService
    {
        private string _garnono;
        private readonly IConfigService _configService;

        /// <summary>
        /// Indexed by LevelId, so levels 0 to 6 fit. A level with no row keeps the value 0, and a
        /// LevelId of 7 or more makes the read throw an IndexOutOfRangeException.
        /// </summary>
        private int[] _merchCodeLengths = new int[7];
        public MerchCodeLengthDataService(string garnono, IConfigService configService)
        {
            this._garnono = garnono;
            this._configService = configService;
        }

        /// <summary>
        /// Each row from the table overwrites the slot for its LevelId, so a later row for the same
        /// level wins. After `CreateMerchCodeLength`, each level has four rows, one per top group,
        /// all with the same length, so the result is the same. The same array instance is returned
        /// on each call, so callers share it.
        /// </summary>
        public int[] ReadGarnonoMerchCodeLength()
        {
            //step 1 - get all the lengths of Garnono to update
            var merchCodeLengthList = GetData(_garnono, GetGarnonoMerchCodeLengthScript(), GarnonoMerchCodeLengthConverter);
            for (int i = 0; i < merchCodeLengthList.Count; i++)
            {
                _merchCodeLengths[merchCodeLengthList[i].Key] = merchCodeLengthList[i].Value;
            }
            return _merchCodeLengths;
        }
        /// <summary>
        /// Turns one reader row into a pair, LevelId to Length, by column position: column 0 is the
        /// key and column 1 is the value.
        /// </summary>
        public KeyValuePair<int, int> GarnonoMerchCodeLengthConverter(IDataReader dr)
        {
            return new KeyValuePair<int, int>(
                Convert.ToInt32(dr[0]),
                Convert.ToInt32(dr[1])
            );
        }
        public string GetGarnonoMerchCodeLengthScript()
        {
            return
             @"Select LevelId, Length From [" + _garnono + "].dbo.__MerchCodeLengthEx__";
        }
        /// <summary>
        /// `codeLengths` must hold at least seven entries, indexes 0 to 6. The method builds 4
        /// groups times 7 levels, that is 28 INSERT statements, and sends them as one batch.
        /// </summary>
        public int[] CreateMerchCodeLength(int[] codeLengths)
        {
            var merchGroupCode = new MerchandiseCode[] {new MerchandiseCode(FirstLevelCode(MerchandiseType.Food)),
                new MerchandiseCode(FirstLevelCode(MerchandiseType.Other)),
                new MerchandiseCode(FirstLevelCode(MerchandiseType.Substance)),
                new MerchandiseCode(FirstLevelCode(MerchandiseType.ReadyToSaleProducts)) };
            // The batch runs inside one transaction. Either all 28 rows are stored or, on any
            // error, all are rolled back and the error is rethrown as a sync failure carrying the
            // inner messages.
            using (var connection = new Connection(_garnono))
            {
                var transaction = connection.CreateTransaction();
                string sqlString = "";
                for (var j = 0; j < 4; j++)
                {
                    sqlString += string.Format(@"INSERT INTO [{0}].[dbo].[__MerchCodeLengthEx__]([LevelId], [Length] ,[TopParentCode])
                                VALUES (0, {1} ,{2})", _garnono, codeLengths[0].ToString(), merchGroupCode[j].ToString()) + "\r\n";
                    // first level length is depending on the merch type
                    for (var i = 1; i < 7; i++)
                    {
                        sqlString += string.Format(@"INSERT INTO [{0}].[dbo].[__MerchCodeLengthEx__]([LevelId], [Length] ,[TopParentCode])
                                VALUES ({1}, {2},{3})", _garnono, i, codeLengths[i].ToString(), merchGroupCode[j].ToString()) + "\r\n";
                    }
                }
                try
                {
                    if (!string.IsNullOrEmpty(sqlString))
                        connection.GetCommand(sqlString, transaction).ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    throw new DorlelioException((int)ExceptionCode.SyncFailed, "Sync Failed for Codelength \n" + ExceptionExtensions.FetchMessages(ex));
                }
            }
            // The cache is refreshed from the table only after a successful commit. On failure the
            // exception leaves the earlier array in place.
            _merchCodeLengths = ReadGarnonoMerchCodeLength();
            return _merchCodeLengths;
        }
        /// <summary>
        /// Maps each merchandise type to the integer top-level code held in configuration, as a
        /// string. An int has no leading zeros, so a configured 5 becomes "5". Any other enum value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private string FirstLevelCode(MerchandiseType merchandiseType)
        {
            switch (merchandiseType)
            {
                case MerchandiseType.Food:
                    return _configService.GetSettingValue<int>(SettingItemKind.TopLevelWareCode).ToString();
                case MerchandiseType.Other:
                    return _configService.GetSettingValue<int>(SettingItemKind.TopLevelOthersCode).ToString();
                case MerchandiseType.Substance:
                    return _configService.GetSettingValue<int>(SettingItemKind.TopLevelItemCode).ToString();
                case MerchandiseType.ReadyToSaleProducts:
                    return _configService.GetSettingValue<int>(SettingItemKind.TopLevelReadyToSaleCode).ToString();
                default:
                    throw new ArgumentOutOfRangeException(nameof(merchandiseType), merchandiseType, null);
            }
        }
    }
}
