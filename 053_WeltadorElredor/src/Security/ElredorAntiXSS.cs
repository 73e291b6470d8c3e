using System;

namespace Weltador.Elredor.Security
{
    /// <summary>
    /// Encodes every UTF-16 code unit that is not in the allowed ranges as a decimal numeric
    /// character reference.
    /// </summary>
    public sealed class ElredorAntiXSS
    {
        static char[][] WhitelistCodes;

        ElredorAntiXSS()
        {
        }

        static ElredorAntiXSS()
        {
            WhitelistCodes = InitWhitelistCodes();
        }

        private static Char[][] InitWhitelistCodes()
        {
            // Holds one entry per possible char value, 65536 in all, so any char can index it
            // directly. A null entry means the character is passed through unchanged.
            Char[][] tempWhitelistCodes = new Char[UInt16.MaxValue + 1][];

            // Initialize codes; whitelisted characters get no code and are left as they are
            for (int i = 0; i < tempWhitelistCodes.Length; i++)
            {
                if (!(i >= 'a' && i <= 'z') &&
                    !(i >= 'A' && i <= 'Z') &&
                    !(i >= '0' && i <= '9') &&
                    !(i == ' ' || i == '.' || i == ',' || i == '-' || i == '_') &&
                    !(i >= 0x0100 && i <= 0x024F) &&                        // Latin extended
                    !(i >= 0x0370 && i <= 0x07FF) &&                        // Greek, Cyrillic and various new adaptions
                    !(i >= 0x0900 && i <= 0x18AF) &&                        // Asian Language Support (ALS) 1
                    !(i >= 0x1900 && i <= 0x1A1F) &&                        // Asian Language Support (ALS) 2
                    !(i >= 0x1B00 && i <= 0x1B7F) &&                        // Balinese
                    !(i >= 0x1E00 && i <= 0x1FFF) &&                        // Latin extended and Greek extended
                    !(i >= 0x2C00 && i <= 0x2DDF) &&                        // Glagolitic, Latin extended C, Coptic, Georgian supplement, Tifinagh and Ethiopic extended
                    !(i >= 0x3040 && i <= 0x312F) &&                        // Japanese and Bopomofo
                    !(i >= 0x3190 && i <= 0x31BF) &&                        // Kanbun and Bopomofo Extended
                    !(i >= 0x31F0 && i <= 0x31FF) &&                        // Katakana Phonetic Extensions
                    !(i >= 0xA000 && i <= 0xA4CF) &&                        // Yi
                    !(i >= 0xA720 && i <= 0xA82F) &&                        // Latin extended D and Syloti Nagri
                    !(i >= 0xA840 && i <= 0xA87F) &&                        // Phags
                    !(i >= 0xAC00 && i <= 0xD7AF) &&                        // Hangul syllables
                    !(i >= 0x4E00 && i <= 0x9FC3)                           // CJK Ideographs
                   )
                {
                    // Stores the decimal digits of the code. For example '<' (60) is stored as
                    // {'6','0'} and written as "&#60;".
                    var s = i.ToString();
                    var length = s.Length;
                    var chars = new char[length];
                    for (var j = 0; j < length; j++)
                    {
                        chars[j] = s[j];
                    }
                    tempWhitelistCodes[i] = chars;
                }
                else
                {
                    tempWhitelistCodes[i] = null;
                }
            }
            return tempWhitelistCodes;
        }

        /// <summary>
        /// Html encodes a string and returns the encoded string.
        /// </summary>
        /// <param name="input">The string to html encode.</param>
        /// <returns>The html encoded string.</returns>
        public static string HtmlEncode(string input)
        {
            // Null and empty input both give String.Empty.
            if (String.IsNullOrEmpty(input))
            {
                return String.Empty;
            }

            int iNewArrayIndex = 0;
            int iSrcLength = input.Length;
            // The worst case is "&#65535;" at 8 chars per input char, so this buffer can never
            // overflow.
            char[] newString = new char[iSrcLength * 8];

            for (int i = 0; i < iSrcLength; i++)
            {
                int code = (int)input[i];

                // Surrogate halves fall outside every allowed range, so each half is encoded
                // separately as its own reference.
                if (WhitelistCodes[code] != null)
                {
                    char[] xmlCode = WhitelistCodes[code];
                    newString[iNewArrayIndex++] = '&';
                    newString[iNewArrayIndex++] = '#';
                    for (int j = 0; j < xmlCode.Length; j++)
                    {
                        newString[iNewArrayIndex++] = xmlCode[j];
                    }
                    newString[iNewArrayIndex++] = ';';
                }
                else
                {
                    newString[iNewArrayIndex++] = input[i];
                }
            }

            return new String(newString, 0, iNewArrayIndex);
        }
    }
}
