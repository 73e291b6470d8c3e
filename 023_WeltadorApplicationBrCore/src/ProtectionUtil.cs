/*
 * Protects and unprotects Excel worksheets and workbooks using passwords kept as encrypted custom
 * properties on the objects themselves. A separate marker property records whether protection
 * should be applied. Public entry points read the stored encrypted password, decrypt it with AES
 * using one static key and IV, and pass it to the sheet or workbook. A missing password becomes
 * Type.Missing. The migration methods bring older protected files onto this scheme, handling
 * sheets first and then the workbook.
 */
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.ExcelInterface;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Weltador.Application.Br.Core
{
    public static class ProtectionUtil
    {

        /// <summary>
        /// Custom property names. SetPassword writes the encrypted password under the first, and
        /// SetProtection writes the marker value '1' under the second.
        /// </summary>
        public const string WeltadorBaSheetPropertyName1 = "ifsbametadata1";
        public const string WeltadorBaSheetPropertyName2 = "ifsbametadata2";
        public const string WeltadorCdpProtectionPass = "ifsbametadata3";
        public const string WeltadorCdpProtectionFlags = "ifsbametadata4";

        #region Key and IV

        // Placeholder values: set the 256-bit key and 128-bit IV used by the deployment.
        // The same key and IV must be used for encryption and decryption.

        private static byte[] key = new byte[32];

        private static byte[] iv = new byte[16];

        #endregion

        // Forcefully Unprotect a worksheet, whether the password is set or not
        public static void ForcedUnprotect(IExcelWorksheet sheet)
        {
            // When no password is stored this is null, and it is replaced by Type.Missing, the
            // standard marker for an omitted optional argument, so the sheet is unprotected
            // without a password.
            object password = GetPassword(sheet);
            if (password == null)
            {
                password = Type.Missing;
            }

            sheet.Unprotect(password);
        }

        public static void ForcedUnprotect(IExcelWorkbook workbook)
        {
            foreach (IExcelWorksheet sheet in workbook.WorkSheets)
            {
                ForcedUnprotect(sheet);
            }
        }

        // Forcefully re-protect a worksheet, if weltador metadata is present
        public static void ForcedProtect(IExcelWorksheet sheet)
        {
            // Don't accidentally protect unprotected worksheets
            if (IsProtectionSet(sheet))
            {
                object password = GetPassword(sheet);
                sheet.Protect(password);
            }
        }

        public static void ForcedProtect(IExcelWorkbook workbook)
        {
            foreach (IExcelWorksheet sheet in workbook.WorkSheets)
            {
                ForcedProtect(sheet);
            }
        }

        // Copy the protection and password metadata regardless of current state
        public static void CopyProtection(IExcelWorksheet source, IExcelWorksheet dest)
        {
            // A protected source gets its marker and re-encrypted password copied to dest.
            // EnableSelection is then copied before dest is protected, using Type.Missing when the
            // source has no password. An unprotected source clears both properties from dest.
            if (IsProtectionSet(source))
            {
                SetProtection(dest);
                object password = GetPassword(source);

                if (password != null)
                {
                    SetPassword(dest, password.ToString());
                }
                else
                {
                    password = Type.Missing;
                }

                dest.EnableSelection = source.EnableSelection;
                dest.Protect(password, source);
            }
            else
            {
                RemovePassword(dest);
                RemoveProtection(dest);
            }
        }

        /// <summary>
        /// Returns null when the sheet has no encrypted password stored, since Decrypt maps null or
        /// empty input to null.
        /// </summary>
        private static string GetPassword(IExcelWorksheet sheet)
        {
            string encryptedVal = sheet.GetEncryptedPassword();
            return Decrypt(encryptedVal);
        }

        public static bool IsProtectionSet(IExcelWorksheet sheet)
        {
            return sheet.IsProtectionSet();
        }

        private static void SetPassword(IExcelWorksheet sheet, string pass)
        {
            // Clears any previous stored password before writing the newly encrypted one; an empty
            // pass encrypts to null.
            RemovePassword(sheet);

            string strEncrypt = Encrypt(pass);
            sheet.AddCustomProperty(WeltadorBaSheetPropertyName1, strEncrypt);
        }

        private static void SetProtection(IExcelWorksheet sheet)
        {
            RemoveProtection(sheet);

            sheet.AddCustomProperty(WeltadorBaSheetPropertyName2, "1");
        }

        private static bool RemovePassword(IExcelWorksheet sheet)
        {
            return sheet.RemovePassword();
        }

        private static bool RemoveProtection(IExcelWorksheet sheet)
        {
            return sheet.RemoveProtection();
        }

        /// <summary>
        /// Used to protect an existing workbook
        /// </summary>
        public static void WorkbookProtect(IExcelWorkbook wb)
        {
            // Flags is a two-character string read by position: character 0 sets window protection
            // and character 1 sets structure protection, each on only when it is '1'. For example,
            // '10' protects windows but not structure. A null flags string leaves the workbook
            // unchanged. A string shorter than two characters throws IndexOutOfRangeException.
            string flags = wb.GetProtectionFlags();
            if(flags != null) {

                object password = GetPassword(wb);
                if (password == null)
                {
                    password = Type.Missing;
                }

                bool windows = flags[0].Equals('1');
                bool structure = flags[1].Equals('1');
                wb.Protect(password, windows, structure);
            }
        }

        /// <summary>
        /// Forcefully unprotect workbook. This will fail if the password is wrong.
        /// </summary>
        /// <param name="wb">The target workbook</param>
        public static void WorkbookUnprotect(IExcelWorkbook wb)
        {
            object password = GetPassword(wb);
            if (password == null)
            {
                password = Type.Missing;
            }

            wb.Unprotect(password);
        }

        private static string GetPassword(IExcelWorkbook wb)
        {
            // ASSUMPTION: Passwords are encrypted
            string encryptedVal = wb.GetEncryptedPassword();
            return Decrypt(encryptedVal);
        }

        private static string GetProtectionFlags(IExcelWorkbook wb)
        {
            return wb.GetProtectionFlags();
        }
        
        #region Migration code

        /// <summary>
        /// Handles sheets that are protected on contents, drawing objects and scenarios but lack
        /// the marker. Each such sheet is unprotected without a password, marked, and then
        /// protected again through ForcedProtect with whatever password is stored.
        /// </summary>
        private static void MigrateToNewWorksheetProtection(IExcelWorkbook workbook)
        {
            foreach (IExcelWorksheet sheet in workbook.WorkSheets)
            {
                if (IsWorksheetProtected(sheet) && !IsProtectionSet(sheet))
                {
                    sheet.Unprotect(Type.Missing);
                    SetProtection(sheet);
                    ForcedProtect(sheet);
                }
            }
        }

        private static void MigrateToNewWorkbookProtection(IExcelWorkbook workbook)
        {
            // Only a workbook with both windows and structure protected and no flags is migrated.
            // It is unprotected without a password, given new flags, and then protected again from
            // those flags.
            if (IsWorkbookProtected(workbook) && GetProtectionFlags(workbook) == null)
            {
                workbook.Unprotect(Type.Missing);
                workbook.SetNewProtectionFlags();
                ProtectionUtil.WorkbookProtect(workbook);
            }
        }

        public static void MigrateToNewProtectionFramework(IExcelWorkbook workbook)
        {
            MigrateToNewWorksheetProtection(workbook);
            MigrateToNewWorkbookProtection(workbook);
        }

        private static bool IsWorkbookProtected(IExcelWorkbook workbook)
        {
            if (workbook.ProtectWindows && workbook.ProtectStructure)
            {
                return true;
            }
            return false;
        }

        private static bool IsWorksheetProtected(IExcelWorksheet worksheet)
        {
            if (worksheet.ProtectContents && worksheet.ProtectDrawingObjects &&
                 worksheet.ProtectScenarios)
            {
                return true;
            }
            return false;
        }

        #endregion
        #region Encrypt/Decrypt Functions

        /// <summary>
        /// The UTF-8 bytes are encrypted with AES through a CryptoStream. FlushFinalBlock writes
        /// the padded last block before the buffer is read; without it the output would be cut
        /// short. The bytes come back as Base64. Null or empty input returns null.
        /// </summary>
        private static string Encrypt(string strPlainText)
        {
            if (string.IsNullOrEmpty(strPlainText))
            {
                return null;
            }

            using (Aes myAes = Aes.Create())
            {
                //The key and IV is whatever we are using on decrypting side
                myAes.Key = key;
                myAes.IV = iv;

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, myAes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] toEncrypt = Encoding.UTF8.GetBytes(strPlainText);
                        csEncrypt.Write(toEncrypt, 0, toEncrypt.Length);
                        csEncrypt.FlushFinalBlock();

                        return Convert.ToBase64String(msEncrypt.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt: Base64 to bytes, AES decryption with the same key and IV, then the
        /// text is read out. Null or empty input returns null, and text that is not Base64 throws
        /// FormatException.
        /// </summary>
        private static string Decrypt(string strCypherText)
        {
            if (String.IsNullOrEmpty(strCypherText))
            {
                return null;
            }

            using (Aes myAes = Aes.Create())
            {
                //The key and IV is whatever we are using on decrypting side
                myAes.Key = key;
                myAes.IV = iv;

                using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(strCypherText)))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, myAes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
