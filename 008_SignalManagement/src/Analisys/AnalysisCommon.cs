using System;

namespace SignalManagement.Analisys
{
    /// <summary>Where the program keeps its records and montages.</summary>
    public static class AnalysisCommon
    {
        /// <summary>The user's documents folder, ending in a separator.</summary>
        public static string BasePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\";
    }
}
