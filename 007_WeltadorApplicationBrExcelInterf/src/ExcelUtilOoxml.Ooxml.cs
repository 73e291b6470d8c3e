/*
 * Turns a password into a short upper-case hexadecimal hash string.
 */
using System;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    public class ExcelUtilOoxml
    {
        #region Static Methods

        /// <summary>
        /// Creates a hash value based on the password supplied.
        /// </summary>
        /// <param name="password">Password Text</param>
        internal static string HashPassword(string password)
        {
            if (password == null)
            {
                return null;
            }
            else
            {
                Int32 length = password.Length;
                int hash = 0;


                // A null password gives null and an empty one gives an empty string, so no hash is
                // ever produced for zero characters.
                if (length == 0)
                {
                    return String.Empty;
                }
                else
                {
                    // Characters are folded in from last to first: each is XORed in and the value
                    // is rotated left one bit within 15 bits. The constant and the length are then
                    // XORed in and the result is formatted as hex without padding. For "a" the
                    // loop gives 0xC2, the XORs give 0xCE88, and "CE88" is returned.
                    for (int index = length - 1; index >= 0; index--)
                    {
                        hash ^= password[index];
                        hash = ((hash >> 14) & 0x01) | ((hash << 1) & 0x7fff);
                    }

                    hash ^= 0xCE4B;
                    hash ^= length;


                    return hash.ToString("X");
                }
            }
        }

        #endregion
    }
}
