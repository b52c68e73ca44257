/*
 * Defines eight compass directions, plus None for when there is no direction.
 */
namespace GardeVex.UI.Controls.Layout
{
    public enum CompassDirection
    {
        None,
        N,
        W,
        S,
        E,
        NW,
        NE,
        SW,
        SE
    }
}
