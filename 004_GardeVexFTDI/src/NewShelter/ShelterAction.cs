namespace GardeVex.FTDI.NewShelter
{
    /// <summary>
    /// The stimuli a shelter gives.
    /// </summary>
    public enum ShelterAction
    {
        Sound,
        Light,
        Electric,
    }

    public enum ShelterSide
    {
        Left,
        Right,
    }
}
