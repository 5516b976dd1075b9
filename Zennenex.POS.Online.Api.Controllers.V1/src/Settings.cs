namespace Zennenex.POS.Online.Api
{
    public static class Settings
    {
        /// <summary>
        /// The online database, named in App.config's connection strings.
        /// </summary>
        public static string ConnectionString { get; set; } = "name=LORVIROBankAccountingEntities";
    }
}
