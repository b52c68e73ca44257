/*
 * Defines four corner positions, from top-left through bottom-right, as separate values.
 */
namespace GardeVex.UI.Controls.Layout
{
    public enum Direction
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    
    }
}
