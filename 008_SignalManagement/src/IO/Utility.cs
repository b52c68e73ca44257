using System;
using System.Collections.Generic;
using System.Text;

namespace SignalManagement.IO
{
    /// <summary>
    /// Helpers for building the fixed-width EDF text and its byte form.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Truncate or align string to different string with specific length
        /// </summary>
        /// <param name="input">Input string</param>
        /// <param name="length">Length of the output string</param>
        /// <returns>Normalized output string</returns>
        public static string ToNormalizeString(this string input, int length)
        {
            StringBuilder sb = new StringBuilder(input);
            if (sb.Length > length)
            {
                // Longer input is cut to exactly length chars, e.g. "abcdefghij" with length 4
                // gives "abcd".
                sb.Remove(length, sb.Length - length);
                return sb.ToString();
            }
            else
            {
                // Shorter input is right-padded with spaces, e.g. "uV" with length 8 gives "uV"
                // followed by six spaces. Input of exactly length chars is returned unchanged.
                for (int i = 0; i < length - input.Length; i++)
                {
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The string in code page 1251, one byte per character.
        /// </summary>
        public static byte[] GetBytes(this string str)
        {
            // Code page 1251 is not available by default on .NET Core and later, and
            // GetEncoding(1251) throws without this provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // Characters outside code page 1251 are replaced by the encoder's fallback character.
            return Encoding.GetEncoding(1251).GetBytes(str);
        }
    }
}
