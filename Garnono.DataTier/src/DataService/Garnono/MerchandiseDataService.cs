/*
 * Keeps an in-memory list of merchandise codes and names for one fiscal period (`_fpId`) and hands
 * out new group codes and row ids from it. The constructor first loads the per-level code lengths,
 * then the highest existing Id across the whole table, then the period's codes. The lengths must
 * come first because parsing each stored code into a `MerchandiseCode` depends on them. The create
 * methods add each new code to the list and raise the in-memory max Id. The first- and
 * second-level methods return SQL text for the caller to run. The third-level method returns only
 * the new code.
 */
using Garnono.Common;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Zennenex.Utility.Extenstion;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Garnono.DataTier.DataService.Garnono
{
    public class MerchandiseDataService : BaseDataService
    {
        private int _fpId;
        private string _garnono;
        /// <summary>
        /// Per-level segment lengths, shared with the array held by `MerchCodeLengthDataService`.
        /// Index 0 is the first segment's width, index 1 the second's, and so on.
        /// </summary>
        private int[] _merchCodeLengths;
        private readonly IConfigService _configService;
        public MerchCodeLengthDataService MerchCodeLengthDataService { get; set; }
        /// <summary>
        /// Cache of (code, name) pairs for this fiscal period. It is appended to as codes are
        /// created, so later calls on the same instance see them without querying again.
        /// </summary>
        private List<KeyValuePair<MerchandiseCode, string>> _merchList;

        public MerchandiseDataService(string garnono, int fpId, IConfigService configService)
        {
            _fpId = fpId;
            _configService = configService;
            _garnono = garnono;
            MerchCodeLengthDataService = new MerchCodeLengthDataService(garnono, _configService);
            // Must run before `ReloadMerchandiseCodes`, since `GetAllMerchandiseCodes` parses
            // codes with these lengths.
            _merchCodeLengths = MerchCodeLengthDataService.ReadGarnonoMerchCodeLength();
            if (_merchCodeLengths == null)
            {
                // Throws a plain Exception with a fixed message.
                throw new Exception("طول کد سطوح زیرمجموعه را تعیین کنید.");
            }

            UpdateGarnonoMerchandiseMaxId();
            ReloadMerchandiseCodes();
        }
        /// <summary>
        /// Highest Id handed out so far. It starts at the table maximum and is raised once per
        /// created code. The database is not updated here; the number is only written into returned
        /// scripts or read through `MaxID`.
        /// </summary>
        int garnonoMaxId;
        /// <summary>
        /// `ISNULL` in the script makes an empty table yield 0, so the first id handed out is 1.
        /// Any failure is rethrown as a data-fetch exception with the collected messages.
        /// </summary>
        private void UpdateGarnonoMerchandiseMaxId()
        {
            try
            {
                using (var connection = new Connection(_garnono))
                {
                    var cmd = connection.GetCommand(GetGarnonoMerchandiseMaxIdScript());
                    garnonoMaxId = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception e)
            {
                throw new DorlelioException((int)ExceptionCode.GetDataException, Core.Extensions.ExceptionExtensions.FetchMessages(e));
            }
        }
        private string GetGarnonoMerchandiseMaxIdScript()
        {
            return @"
            --global id is better than only within active FP TODO:????
select ISNULL(MAX(ID), 0) from dbo.__Merchandise__
";
        }

        /// <summary>
        /// Rows with a null or DBNull code are skipped. DISTINCT applies to the code and name
        /// together, so one code stored with two names yields two entries.
        /// </summary>
        public List<KeyValuePair<MerchandiseCode, string>> GetAllMerchandiseCodes()
        {

            var mercList = new List<KeyValuePair<MerchandiseCode, string>>();
            using (var picaConnection = new Connection(_garnono))
            {
                var cmd = picaConnection.GetCommand(GetAllMerchandiseCodesScript());
                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    if (reader[0] != null && reader[0] != DBNull.Value)
                    {
                        mercList.Add(new KeyValuePair<MerchandiseCode, string>(reader[0].ToString().ToMerchandiseCode(_merchCodeLengths), reader[1].ToString()));
                    }
                }

            }
            return mercList;
        }
        public string GetAllMerchandiseCodesScript()
        {
            return $@"
                SELECT DISTINCT code, name FROM [{_garnono}].dbo.__Merchandise__
                where fpid={_fpId}
                ";
        }

        /// <summary>
        /// Reads the last Id reserved by a create method. After `CreateThirdLevelCode`, this is the
        /// id set aside for the returned code.
        /// </summary>
        public int MaxID => garnonoMaxId;

        private void ReloadMerchandiseCodes()
        {
            _merchList = GetAllMerchandiseCodes();
        }

        #region Create Object

        public string CreateFirstLevelCode()
        {
            var groupCodes = new MerchandiseCode[] {new MerchandiseCode(FirstLevelCode(MerchandiseType.Food)),
                new MerchandiseCode(FirstLevelCode(MerchandiseType.Other)),
                new MerchandiseCode(FirstLevelCode(MerchandiseType.Substance)),
                new MerchandiseCode(FirstLevelCode(MerchandiseType.ReadyToSaleProducts)) };
            string resultQuery = "";

            if (_merchList.All(p => p.Key != groupCodes[0]))
            {
                garnonoMaxId++;
                resultQuery += CreateMerchandiseFirstLevelGroupScript(groupCodes[0], MerchandiseType.Food.GetDisplayName())
                    .Replace("@garnonoMaxID", garnonoMaxId.ToString()).Replace("@FPID", this._fpId.ToString());
                _merchList.Add(new KeyValuePair<MerchandiseCode, string>(groupCodes[0], MerchandiseType.Food.GetDisplayName()));
            }
            if (_merchList.All(p => p.Key != groupCodes[1]))
            {
                garnonoMaxId++;
                resultQuery += CreateMerchandiseFirstLevelGroupScript(groupCodes[1], MerchandiseType.Other.GetDisplayName())
                    .Replace("@garnonoMaxID", garnonoMaxId.ToString()).Replace("@FPID", this._fpId.ToString());
                _merchList.Add(new KeyValuePair<MerchandiseCode, string>(groupCodes[1], MerchandiseType.Other.GetDisplayName()));
            }
            if (_merchList.All(p => p.Key != groupCodes[2]))
            {
                garnonoMaxId++;
                resultQuery += CreateMerchandiseFirstLevelGroupScript(groupCodes[2], MerchandiseType.Substance.GetDisplayName())
                    .Replace("@garnonoMaxID", garnonoMaxId.ToString()).Replace("@FPID", this._fpId.ToString());
                _merchList.Add(new KeyValuePair<MerchandiseCode, string>(groupCodes[2], MerchandiseType.Substance.GetDisplayName()));
            }
            if (_merchList.All(p => p.Key != groupCodes[3]))
            {
                garnonoMaxId++;
                resultQuery += CreateMerchandiseFirstLevelGroupScript(groupCodes[3], MerchandiseType.ReadyToSaleProducts.GetDisplayName())
                    .Replace("@garnonoMaxID", garnonoMaxId.ToString()).Replace("@FPID", this._fpId.ToString());
                _merchList.Add(new KeyValuePair<MerchandiseCode, string>(groupCodes[3], MerchandiseType.Substance.GetDisplayName()));
            }
            return resultQuery;
        }

        /// <summary>
        /// Returns an empty string when a level-2 group with this name already exists under the
        /// type's top code. Otherwise it reserves the next Id and returns the insert script for the
        /// new code.
        /// </summary>
        public string CreateSecondLevelCode(MerchandiseType merchandiseType, string groupName)
        {
            var firstLevelCode = FirstLevelCode(merchandiseType);

            if (_merchList.Any(p => p.Value == groupName && p.Key.Length == 2 && p.Key.Parent.ToString() == firstLevelCode))
                return string.Empty;

            // Orders by the code's text, which sorts in numeric order only while segments keep a
            // fixed width. With no match, LastOrDefault gives a default pair whose Key is then
            // checked with IsNull.
            var lastSecondLevelCode =
                _merchList.OrderBy(p => p.Key.ToString()).LastOrDefault(p => p.Key.Length == 2 && p.Key.Parent.ToString() == firstLevelCode).Key;

            // With no sibling yet, the second segment starts as zero in the level-1 width: a width
            // of 3 gives 0.ToString("000"), that is "000". Otherwise it starts from the last
            // sibling's second segment. Either way, `Increment` is applied next to get the new
            // code.
            var newSecondLevelCode = lastSecondLevelCode.IsNull ?
                new MerchandiseCode(firstLevelCode, 0.ToString(new string(Enumerable.Range(0, _merchCodeLengths[1]).Select(x => '0').ToArray()))) :
                new MerchandiseCode(firstLevelCode, lastSecondLevelCode[1]);
            newSecondLevelCode.Increment();
            _merchList.Add(new KeyValuePair<MerchandiseCode, string>(newSecondLevelCode, groupName));
            garnonoMaxId++;
            return CreateMerchandiseSecondLevelGroupScript(newSecondLevelCode, groupName).Replace("@garnonoMaxID", garnonoMaxId.ToString()).Replace("@FPID", this._fpId.ToString());
        }
        /// <summary>
        /// Finds the parent as the level-2 group with `parentName` under the type's top code.
        /// SingleOrDefault throws if two such groups share that name. No SQL is produced here; the
        /// caller reads `MaxID` for the reserved id.
        /// </summary>
        public MerchandiseCode CreateThirdLevelCode(MerchandiseType merchandiseType, string parentName, string name)
        {
            var firstLevelCode = FirstLevelCode(merchandiseType);
            var parentCodePair = _merchList.SingleOrDefault(p => p.Value == parentName && p.Key.Length == 2 && p.Key.Parent.ToString() == firstLevelCode);
            var parentCode = parentCodePair.Key;

            // Fallback parent built from the widths. The first segment is 10 to the power of the
            // level-0 width, minus 1; the second segment is 1. With widths 2 and 2 this gives "99"
            // and "01".
            if (parentCode.IsNull)
            {
                // والد وجود ندارد اما خب باید درج شود.
                parentCode = new MerchandiseCode(((int)Math.Pow(10, _merchCodeLengths[0]) - 1).ToString(new string(Enumerable.Range(0, _merchCodeLengths[0]).Select(x => '0').ToArray())),
           1.ToString(new string(Enumerable.Range(0, _merchCodeLengths[1]).Select(x => '0').ToArray())));
            }

            // Takes the highest existing level-3 child of the parent by text order. If there is
            // none, it starts from a zero third segment in the level-2 width; otherwise it copies
            // that child's three segments. `Increment` is then applied.
            var lastThirdLevelCode = _merchList.OrderBy(p => p.Key.ToString()).LastOrDefault(p => p.Key.Length == 3 && p.Key.Parent == parentCode).Key;

            var newThirdLevelCode = lastThirdLevelCode.IsNull
                ? parentCode.AddNextLevel(0.ToString(new string(Enumerable.Range(0, _merchCodeLengths[2]).Select(x => '0').ToArray())))
                : new MerchandiseCode(lastThirdLevelCode[0], lastThirdLevelCode[1], lastThirdLevelCode[2]);
            newThirdLevelCode.Increment();
            _merchList.Add(new KeyValuePair<MerchandiseCode, string>(newThirdLevelCode, name));
            garnonoMaxId++;
            return newThirdLevelCode;
        }
        #endregion

        #region Script

        private string CreateMerchandiseFirstLevelGroupScript(MerchandiseCode groupCode, string name)
        {
            return
                $@"
	            --check if temp group exists
	            if((select count(*)
                        from [{_garnono}].dbo.__Merchandise__
                        where Code = '{groupCode}' and FPId = @FPID) = 0)

                begin
                    --set @garnonoMaxID = @garnonoMaxID + 1;
		            --create a new (temp) group in garnono for adding new merchandise
                    insert into [{_garnono}].dbo.__Merchandise__
                    (
                        Id, Code, Name,
                        UnitId, AuxUnitId, MType, ValuationId,  --MType=0 for a group
                        MLevel,
                        IsGroup,
                        G1,
                        G2,
                        G3, FPId
                    )

                    values
                    (
                        @garnonoMaxID,
                        {groupCode.ToString().ToSqlUnicodeString()}, --Code
                        {name.ToSqlUnicodeString()}, --Name
			            0,0,0,0,
                        {groupCode.Length - 1}, --MLevel
                        1, --IsGroup
			            {groupCode[0].ToSqlUnicodeString()},--default is 0
			            {groupCode[1].ToSqlUnicodeString()},
			            {groupCode[2].ToSqlUnicodeString()},
                        @FPID
		            );
	            end
            ";
        }
        /// <summary>
        /// Skips the insert when the period already has this exact code, or a row with the same
        /// name whose code starts with the first segment. The name check is therefore not limited
        /// to level-2 rows.
        /// </summary>
        private string CreateMerchandiseSecondLevelGroupScript(MerchandiseCode groupCode, string name)
        {
            return
                $@"
	            --check if temp group exists
	            if((select count(*)
                        from [{_garnono}].dbo.__Merchandise__
                        where ((Name = {name.ToSqlUnicodeString()} AND Code LIKE '{groupCode[0]}%') OR Code = '{groupCode}') and FPId = @FPID) = 0)

                begin
                    --set @garnonoMaxID = @garnonoMaxID + 1;
		            --create a new (temp) group in garnono for adding new merchandise
                    insert into [{_garnono}].dbo.__Merchandise__
                    (
                        Id,
                        Code,
                        Name,
                        UnitId,
                        AuxUnitId,
                        MType, --MType=0 for a group
                        ValuationId,
                        MLevel,
                        IsGroup,
                        G1,
                        G2,
                        G3,
                        FPId
                    )

                    values
                    (
                        @garnonoMaxID,
                        {groupCode.ToString().ToSqlUnicodeString()}, --Code
                        {name.ToSqlUnicodeString()}, --Name
			            0,0,0,0,
                        {groupCode.Length - 1}, --MLevel
                        1, --IsGroup
			            {groupCode[0].ToSqlUnicodeString()},--default is 0
			            {groupCode[1].ToSqlUnicodeString()},
			            {groupCode[2].ToSqlUnicodeString()},
                        @FPID
		            );
	            end
            ";
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Same type-to-configured-top-code mapping as in `MerchCodeLengthDataService`. Unknown
        /// types throw ArgumentOutOfRangeException.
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
        #endregion
    }
}
