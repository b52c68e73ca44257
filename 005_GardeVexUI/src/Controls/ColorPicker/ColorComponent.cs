/*
 * Defines six color channels, from hue through blue, that callers can choose between.
 */
namespace GardeVex.UI.Controls.ColorPicker
{
    public enum ColorComponent
    {
        Hue,
        Saturation,
        Brightness,
        Red,
        Green,
        Blue
    }

}
