/*
 * Describes a display culture: text alignment, direction, font, calendar, and a word dictionary
 * keyed by integer id. LoadSettings and LoadWords fill these values and report success as a bool,
 * and GetWord reads a word by its id.
 */
namespace Zennenex.POS.SettingController.Business.Globalization
{
    using System.Collections.Generic;

    public enum Alignment
    {
        Left,
        Center,
        Right
    }

    public enum CalanderType
    {
        Geragory,
        Jalali,
        Hijri,
    }
    public interface IBaseCulture
    {
        Alignment TextAlignment { get; set; }

        bool RightToLeft { get; set; }

        string FontFamily { get; set; }

        int FontSize { get; set; }

        int CultureId { get; set; }

        string CultureName { get; set; }

        CalanderType Calander { get; set; }

        Dictionary<int, string> WorDictionary { get; set; }

        string GetWord(int wordId);

        bool LoadSettings(int cutureId);

        bool LoadWords(int languageId);
    }
}
