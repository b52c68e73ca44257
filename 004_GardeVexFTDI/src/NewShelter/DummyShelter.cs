/*
 * Passes the fixed serial number "dummy" to FetchedSerialNumber when constructed and adds nothing
 * else to Shelter.
 */
using GardeVex.FTDI.Common;

namespace GardeVex.FTDI.NewShelter
{
    public class DummyShelter : Shelter
    {
        public DummyShelter()
        {
            FetchedSerialNumber("dummy");
        }
    }
}
