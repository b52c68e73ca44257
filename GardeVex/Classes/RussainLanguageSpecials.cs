using System.Collections.Generic;
using System.Text;

namespace GardeVex.Classes
{
    public static class RussainLanguageSpecials
    {
        /// <summary>
        /// Keys are lower case only. Capitals are looked up through their lower-case form.
        /// </summary>
        private static readonly Dictionary<char, string> Latin = new Dictionary<char, string>
        {
            {'а', "a"}, {'б', "b"}, {'в', "v"}, {'г', "g"}, {'д', "d"}, {'е', "e"}, {'ё', "yo"},
            {'ж', "zh"}, {'з', "z"}, {'и', "i"}, {'й', "y"}, {'к', "k"}, {'л', "l"}, {'м', "m"},
            {'н', "n"}, {'о', "o"}, {'п', "p"}, {'р', "r"}, {'с', "s"}, {'т', "t"}, {'у', "u"},
            {'ф', "f"}, {'х', "kh"}, {'ц', "ts"}, {'ч', "ch"}, {'ш', "sh"}, {'щ', "shch"}, {'ъ', ""},
            {'ы', "y"}, {'ь', ""}, {'э', "e"}, {'ю', "yu"}, {'я', "ya"}
        };

        /// <summary>Writes Cyrillic letters in Latin ones ("Пульс" gives "Puls"); other characters stay.</summary>
        public static string Translit(string text)
        {
            var result = new StringBuilder();
            foreach (var c in text)
            {
                var lower = char.ToLowerInvariant(c);
                // Characters outside the table, such as Latin letters, digits and spaces, are
                // copied unchanged.
                if (!Latin.TryGetValue(lower, out var latin))
                    result.Append(c);
                else if (c != lower && latin.Length > 0)
                    result.Append(char.ToUpperInvariant(latin[0])).Append(latin.Substring(1));
                else
                    result.Append(latin);
            }
            return result.ToString();
        }
    }
}
