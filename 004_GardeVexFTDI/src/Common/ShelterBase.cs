namespace GardeVex.FTDI.Common
{
    /// <summary>
    /// Common base of the old and the new shelter controllers.
    /// </summary>
    public class ShelterBase
    {
    }
}
