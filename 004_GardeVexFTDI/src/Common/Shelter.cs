namespace GardeVex.FTDI.Common
{
    /// <summary>
    /// Base of the new shelter controllers; a controller reports its serial number once it has it.
    /// </summary>
    public class Shelter : ShelterBase
    {
        public string SerialNumber { get; private set; }

        protected void FetchedSerialNumber(string serialNumber)
        {
            SerialNumber = serialNumber;
        }
    }
}
