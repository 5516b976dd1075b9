/*
 * Three button kinds; LorviroButton is zero, so it is the default value.
 */
namespace Zennenex.Infrastructure.Model
{
    public enum LorviroButtonType
    {
        LorviroButton, LorviroRadioButton, LorviroCheckBox
    }
}
