namespace Zennenex.Infrastructure.Enums
{
    public enum TableMode
    {
        MethodsDisplayTables,
        TableChartArrangement,
        ChangeTable
    }
}
