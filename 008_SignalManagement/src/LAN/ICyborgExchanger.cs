/*
 * Contract for sending title and value strings, plus an IsImmediate flag the implementation
 * reports.
 */
namespace SignalManagement.LAN
{
    public interface ICyborgExchanger
    {
        void Send(string title, string value);
        bool IsImmediate { get; }
    }
}
