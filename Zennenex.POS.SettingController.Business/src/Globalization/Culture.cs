using System.Collections.Generic;
using System.Data.SqlClient;
using Zennenex.Utility;

namespace Zennenex.POS.SettingController.Business.Globalization
{
    /// <summary>
    /// A culture of the CULTURE_SETTINGS table with its words from CULTURE_WORDS. The default
    /// culture is Persian: right to left, Jalali calendar; its words load on first use.
    /// </summary>
    public class Culture : IBaseCulture
    {
        private static Culture _default;
        public static Culture Default
        {
            get
            {
                // Built once, on first access. Its words stay empty until GetWord loads them from
                // the database for CultureId 1.
                return _default ?? (_default = new Culture
                {
                    CultureId = 1,
                    CultureName = "فارسی",
                    RightToLeft = true,
                    TextAlignment = Alignment.Right,
                    FontFamily = "Tahoma",
                    FontSize = 9,
                    Calander = CalanderType.Jalali
                });
            }
        }

        /// <summary>
        /// This flag is set before the query runs, so a failed or empty load is never retried.
        /// After that, GetWord returns empty text for every key.
        /// </summary>
        private bool _wordsLoaded;

        public Alignment TextAlignment { get; set; }
        public bool RightToLeft { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public int CultureId { get; set; }
        public string CultureName { get; set; }
        public CalanderType Calander { get; set; }
        public Dictionary<int, string> WorDictionary { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// The word with the given key, or an empty text when the culture has none
        /// </summary>
        public string GetWord(int wordId)
        {
            if (!_wordsLoaded)
                LoadWords(CultureId);
            string word;
            return WorDictionary.TryGetValue(wordId, out word) ? word : "";
        }

        public bool LoadSettings(int cutureId)
        {
            // Returns false when no row matches or on any error, and leaves every property
            // unchanged in that case. NULL columns keep their current values.
            return read("SELECT CULTURE_SETTINGS_NAME_VC, CULTURE_SETTINGS_TEXT_ALIGNMENT_IN, CULTURE_SETTINGS_RTF_IN, CULTURE_SETTINGS_FONT_FAMILY_VC, CULTURE_SETTINGS_FONT_SIZE_IN, CULTURE_SETTINGS_CALANDER_IN FROM CULTURE_SETTINGS WHERE CULTURE_SETTINGS_ID = @id", cutureId, r =>
            {
                CultureId = cutureId;
                CultureName = r.IsDBNull(0) ? CultureName : r.GetString(0);
                TextAlignment = r.IsDBNull(1) ? TextAlignment : (Alignment)r.GetInt32(1);
                // Any nonzero value means right to left.
                RightToLeft = r.IsDBNull(2) ? RightToLeft : r.GetInt32(2) != 0;
                FontFamily = r.IsDBNull(3) ? FontFamily : r.GetString(3);
                FontSize = r.IsDBNull(4) ? FontSize : r.GetInt32(4);
                Calander = r.IsDBNull(5) ? Calander : (CalanderType)r.GetInt32(5);
            });
        }

        /// <summary>
        /// The words replace the dictionary only when at least one row was read. With a duplicate
        /// key, the later row wins. Calling this also marks the words as loaded for GetWord,
        /// whatever id is passed.
        /// </summary>
        public bool LoadWords(int languageId)
        {
            _wordsLoaded = true;
            var words = new Dictionary<int, string>();
            bool loaded = read("SELECT CULTURE_WORDS_KEY_IN, CULTURE_WORDS_WORD FROM CULTURE_WORDS WHERE CULTURE_SETTINGS_ID = @id", languageId,
                r => words[r.GetInt32(0)] = r.IsDBNull(1) ? "" : r.GetString(1));
            if (loaded)
                WorDictionary = words;
            return loaded;
        }

        /// <summary>
        /// Returns true only when at least one row was read. Any exception, including one thrown by
        /// readRow, gives false, and rows read before the exception have already been applied.
        /// </summary>
        private static bool read(string sql, int id, System.Action<SqlDataReader> readRow)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionUtility.ConnectionString))
                using (var command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@id", id);
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        bool any = false;
                        while (reader.Read())
                        {
                            readRow(reader);
                            any = true;
                        }
                        return any;
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
