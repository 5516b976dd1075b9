namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// A facture output category's DriverCategoryTypeId: the console lists type 1 as saloon
    /// categories and type 2 as courier categories.
    /// </summary>
    public enum FactureOutputType
    {
        Saloon = 1,
        Courier = 2
    }
}
