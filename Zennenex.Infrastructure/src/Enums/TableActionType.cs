namespace Zennenex.Infrastructure.Enums
{
    public enum TableActionType
    {
        SelectTable
    }
}
