namespace Zennenex.Infrastructure.Enums
{
    public enum TableShapes
    {
        Square,
        Rectangle,
        Triangle
    }
}
