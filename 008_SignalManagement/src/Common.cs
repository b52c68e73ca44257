using System.Reflection;

namespace SignalManagement
{
    /// <summary>What the program running this library is called; its records go in a folder of that name.</summary>
    public static class Common
    {
        public static string AppName = Assembly.GetEntryAssembly()?.GetName().Name ?? "SignalManagement";
    }
}
