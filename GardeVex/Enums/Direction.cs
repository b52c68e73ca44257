namespace GardeVex.Enums
{
    /// <summary>A direction to move or turn, with Center for the home position.</summary>
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down,
        Center
    }
}
