namespace GardeVex.Converters
{
    /// <summary>Time axis labels.</summary>
    public static class TimeToTextConverter
    {
        /// <summary>Seconds as "mm:ss": 75 gives "01:15", 3725 gives "62:05".</summary>
        public static string Convert(int seconds)
        {
            return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }
    }
}
