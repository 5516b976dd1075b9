namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Represents client default language
    /// one of Persian(default) or English
    /// </summary>
    public enum ClientLanguage
    {
        /// <summary>
        /// English selects English texts. Every other value gets the Persian texts.
        /// </summary>
        Persian, 
        English
    }
}
