/*
 * Three button states; Normal is zero, so it is the default value.
 */
namespace Zennenex.Infrastructure.Model
{
    public enum LorviroButtonState
    {
        Normal, Selected, Disabled
    }
}
