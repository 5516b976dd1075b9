/*
 * Screen size states; Other is zero, so it is the default value.
 */
namespace Zennenex.Infrastructure.Enums
{
    public enum ScreanStatus
    {
        Other,
        VerySmall
    }
}
