namespace GardeVex.Converters
{
    /// <summary>
    /// The text a user interface shows for a key in a section. The program ships no translation
    /// tables, so every key is shown as it is written.
    /// </summary>
    public static class TranslateExtension
    {
        public const string DefaultSection = "Common";

        public static string Translate(this string key, string section = DefaultSection)
        {
            return key;
        }
    }
}
