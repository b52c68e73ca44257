/*
 * Pairs eight mode numbers, 0 to 7, with display labels in the same order; GetModeByString returns
 * the index of an exactly matching label.
 */
namespace SignalManagement.Devices.Neurobelt
{
    public static class FastFrequenciesProvider
    {
        public static int[] Modes = new[] { 0, 1, 2, 3, 4, 5, 6, 7 };

        public static string[] Labels = new[]
        {
            "1 к - 945,63 Гц",
            "2 к - 480,77 Гц",
            "3 к - 321,54 Гц",
            "4 к - 241,55 Гц",
            "5 к - 194,17 Гц",
            "6 к - 161,29 Гц",
            "7 к - 138,89 Гц",
            "8 к - 120,80 Гц"
        };

        public static int GetModeByString(string label)
        {
            for (int i = 0; i < Labels.Length; i++)
            {
                if (label == Labels[i])
                    return i;
            }
            // A label that matches none of the entries falls back to 7, the last mode.
            return 7;
        }
    }
}
