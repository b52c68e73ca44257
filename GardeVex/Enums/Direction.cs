namespace GardeVex.Enums
{
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down,
        Center
    }
}
