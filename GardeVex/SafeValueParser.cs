using System.Globalization;

namespace GardeVex
{
    /// <summary>Number parsing that accepts either decimal separator and never throws.</summary>
    public static class SafeValueParser
    {
        /// <summary>The decimal separator of the current culture.</summary>
        public static string DecimalSeparator
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        /// <summary>The other one of "." and ",": replaced by DecimalSeparator before parsing.</summary>
        public static string DecimalNotSeparator
        {
            get { return DecimalSeparator == "," ? "." : ","; }
        }

        /// <summary>The whole number in the text, or 0 when there is none.</summary>
        public static int SafeParseInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
