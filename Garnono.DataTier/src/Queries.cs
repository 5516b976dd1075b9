namespace Garnono.DataTier
{
    /// <summary>
    /// Queries run on the Zennenex database.
    /// </summary>
    public static class Queries
    {
        /// <summary>
        /// Descriptions (extras) sold on one invoice line: GarnonoId, UnitPrice, WareId, ExternalAccountingId.
        /// </summary>
        public const string GET_DESCRIPTION = @"
SELECT ISNULL(d.GarnonoId, 0) AS GarnonoId, ISNULL(fcd.DESCRIPTION_PRICE_IN, 0) AS UnitPrice,
       ISNULL(d.WARE_ID, 0) AS WareId, ISNULL(d.ExternalAccountingId, 0) AS ExternalAccountingId
FROM dbo.FACTURE_CONTAINER_DESCRIPTION fcd
INNER JOIN dbo.DESCRIPTION d ON d.DESCRIPTION_ID = fcd.DESCRIPTION_ID
WHERE fcd.FACTURE_CONTAINER_ID = @FactureContainerId";
    }
}
