namespace GardeVex.FTDI
{
    /// <summary>
    /// A byte link to one device, as ExProtocol drives it.
    /// </summary>
    public interface IDevice
    {
        /// <summary>Opens device number num; false means success.</summary>
        bool Open(int num);
        void Close();
        /// <summary>The bytes received so far, or null when nothing arrived or the read failed.</summary>
        byte[] ReadData();
        void SendData(byte[] data);
        /// <summary>True when the last operation failed so that the link is lost.</summary>
        bool Assert();
    }
}
