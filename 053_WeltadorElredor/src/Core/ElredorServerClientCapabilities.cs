using System;
using System.Text;
using System.Collections;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// The static class responsible for ELREDOR Server and Client to support compatibility.
    /// </summary>
    public sealed class ElredorServerClientCapabilities
    {
        /// <summary>
        /// Enumeration of all capabilities.
        /// </summary>
        public enum Capabilities
        {
            /// <summary>
            /// The LengthPrefixedText Capability
            /// </summary>
            LengthPrefixedText = 1,
            /// <summary>
            /// The server takes heartbeats from the client
            /// </summary>
            EnableHeartbeats = 2
        }

        /// <summary>
        /// The handshake bit in the capability hash.
        /// </summary>
        private const byte HANDSHAKE_BIT = 0; //Not to be changed.  The ELREDOR Server will do the corresponding changes

        /// <summary>
        /// <b>bHandshaken</b> determines if the client has gone through the handshake or not.
        /// </summary>
        private static bool bHandshaken = false;

        /// <summary>
        /// <b>bSupportedServer</b> determines whether client and ELREDOR Server supports the handshake.
        /// </summary>
        private static bool bSupportedServer = false;

        /// <summary>
        /// The capability hash returned from the server.
        /// </summary>
        private static string capabilityHash = String.Empty;

        /// <summary>
        /// <b>capList</b> is a bit array of all the capabilities that is supported.
        /// </summary>
        private static BitArray capList = new BitArray(8);



        /// <summary>
        /// Private constructor. Constructing this class is never needed.
        /// </summary>
        private ElredorServerClientCapabilities()
        {
        }

        /// <summary>
        /// Sets the capabilities that are supported by both ELREDOR Client and ELREDOR Server.
        /// </summary>
        /// <param name="hash">The capability hash received from the server at login.</param>
        public static void SetCommonCapabilities(string hash)
        {
            // Only the first call with a non-empty hash is applied. A null or empty hash still
            // marks the handshake done, but capList stays all false, so IsCapable returns false
            // for every capability.
            if (!string.IsNullOrEmpty(hash) && !bHandshaken)
            {
                // Convert the hex-string to bit array.  Force the handshake bit to false.
                capList = new BitArray(HexUtility.hexStringToBytes(hash));
                // The handshake bit only announces that the client takes part in negotiation.
                // Clearing it keeps it out of the common set. For example, a server reply of "03"
                // leaves only bit 1, LengthPrefixedText, set.
                capList[HANDSHAKE_BIT] = false;

                // Convert to byte array and then to hex string
                int numberOfBytes = capList.Length%8 == 0 ? capList.Length/8 : capList.Length/8 + 1;
                byte[] byteArray = new byte[numberOfBytes];
                // Copy capList to byteArray
                capList.CopyTo(byteArray, 0);
                // The stored hash comes back in upper case with the handshake bit cleared. For
                // example, "03" is stored as "02".
                ElredorServerClientCapabilities.capabilityHash = HexUtility.bytesToHexString(byteArray);

                bSupportedServer = true;
            }
            // This is set even when the hash was rejected, so Negotiated can be true while
            // SupportedServer is false.
            bHandshaken = true;
        }


        /// <summary>
        /// <b>GetCapabilityHash</b> returns the capabilities common to client and server.
        /// </summary>
        /// <returns>The common capability hash string.</returns>
        public static String GetCapabilityHash()
        {
            return capabilityHash;
        }


        /// <summary>
        /// <b>GetCapabilityNegotiationHash</b> to be used to send all the capabilities to the server at login
        /// <remarks>
        /// Uses BitArray to set up all the capabilities in the Capabilities enumeration and HexUtility to encode the return string.
        /// </remarks>
        /// </summary>
        /// <returns>The hash string to be sent to the server.</returns>
        public static String GetCapabilityNegotiationHash()
        {
            // The length follows capList: 8 bits before negotiation, or 8 times the number of
            // server bytes after it.
            BitArray bitArray = new BitArray(capList.Length);

            // Set up handshake bit
            bitArray[HANDSHAKE_BIT] = true;

            // Set up the rest (automatically picks up new values added to the Capabilities enumeration)
            foreach (Capabilities capability in Enum.GetValues(typeof(Capabilities)))
            {
                // Each enum value is used as a bit index. BitArray fills each byte from its least
                // significant bit, so value 1 becomes 0x02 in the first byte. A value at or above
                // the array length throws ArgumentOutOfRangeException.
                bitArray[(byte) capability] = true;
            }

            int numberOfBytes = bitArray.Length/8; // the bit array length is always a multiple of 8
            byte[] byteArray = new byte[numberOfBytes];
            bitArray.CopyTo(byteArray, 0);

            // With LengthPrefixedText and EnableHeartbeats defined and 8 bits, bits 0 to 2 are set
            // and the result is "07".
            string capabilityHash = HexUtility.bytesToHexString(byteArray);

            return capabilityHash;
        }

        /// <summary>
        /// <b>IsCapable</b> checks whether a certain capability is supported.
        /// </summary>
        /// <param name="property">Which capability should be checked.</param>
        /// <returns>true if the property is supported and false if not</returns>
        public static bool IsCapable(ElredorServerClientCapabilities.Capabilities property)
        {
           // Before a successful negotiation, capList is the initial all-false array, so this
           // returns false. Like the setter, it throws if the enum value is at or beyond
           // capList.Length.
           return capList[(byte) property];
        }

        /// <summary>
        /// <b>SupportedServer</b> is true if the server supports the ELREDOR Server and client capability handshake.
        /// </summary>
        public static bool SupportedServer
        {
            get
            {
                return bSupportedServer;
            }
        }

        /// <summary>
        /// <b>Negotiated</b> is true if the application has negotiated which capabilities is supported
        /// between client and server.
        /// </summary>
        public static bool Negotiated
        {
            get
            {
                return bHandshaken;
            }
        }

        /// <summary>
        /// <b>HexUtility</b> is a private class that converts a hex string to the corresponding byte array and back.
        /// </summary>
        private static class HexUtility
        {
            /// <summary>
            /// Hex digits.
            /// </summary>
            private static char[] hexDigits =
            {
                '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C',
                'D', 'E', 'F'
            };

            /// <summary>
            /// <b>hexStringToBytes</b> converts a hex string to the corresponding byte array.
            /// </summary>
            /// <param name="hexString">The hex string to convert.</param>
            /// <returns>Returns the converted byte array.</returns>
            /// <exception cref="ArgumentException">
            /// if an illegal character in the hex string is found.
            /// </exception>
            internal static byte[] hexStringToBytes(string hexString)
            {
                int length = hexString.Length;
                // An odd-length string gets a final byte that holds a single digit.
                byte[] buffer = new byte[(length + 1)/2];

                for (int i = 0, j = 0; i < length; j++)
                {
                    byte digit = getDigit(hexString[i]);
                    // The first digit lands in the low nibble. It moves to the high nibble only if
                    // a second digit follows. For example, "ABC" gives 0xAB, 0x0C.
                    buffer[j] |= digit;
                    i++;

                    if (i < length)
                    {
                        digit = getDigit(hexString[i]);
                        // The shift happens before the OR, so the earlier digit ends up in bits 4
                        // to 7.
                        buffer[j] <<= 4;
                        buffer[j] |= digit;
                        i++;
                    }
                }

                return buffer;
            }

            /// <summary>
            /// <b>bytesToHexString</b> converts a byte array to the corresponding hex string.
            /// </summary>
            /// <param name="b">The byte array to convert.</param>
            /// <returns>The converted hex string.</returns>
            internal static string bytesToHexString(byte[] b)
            {
                int length = b.Length;
                StringBuilder hex = new StringBuilder(length*2);

                for (int i = 0; i < length; i++)
                {
                    // The output is always upper case and two characters per byte, with no
                    // separators.
                    hex.Append(hexDigits[(b[i] & 0xF0) >> 4]);
                    hex.Append(hexDigits[b[i] & 0x0F]);
                }

                return hex.ToString();
            }


            /// <summary>
            /// <b>GetIntegerValue</b> return the integer value of input character corresponding to the digit with the specified radix.
            /// </summary>
            /// <param name="c">Input character to check.</param>
            /// <param name="radix">Integer base.</param>
            /// <returns>Return the value of the character if successful.</returns>
            private static int GetIntegerValue(char c, int radix)
            {
                // -1 marks a character that is not a digit or letter.
                int nValue = -1;

                // Process the character code from 0 -9 , a-z, A-Z 
                if (Char.IsDigit(c))
                    nValue = c - '0';
                else if (Char.IsLower(c))
                    nValue = (c - 'a') + 10;
                else if (Char.IsUpper(c))
                    nValue = (c - 'A') + 10;

                // If not in the digit default is -1
                if (nValue >= radix)
                    nValue = -1;

                return nValue;
            }

            /// <summary>
            /// <b>getDigit</b> gets the integer value of the specified hex character.
            /// </summary>
            /// <param name="c">
            /// Hex character in the range 0 to 9 or a to f or A to F.
            /// </param>
            /// <returns>The value of the hex character.</returns>
            /// <exception cref="ArgumentException">
            /// if the character is not a hex character.
            /// </exception>
            private static byte getDigit(char c)
            {
                // An invalid result of -1 wraps to 255 in the byte cast. The upper-bound check is
                // what catches it.
                var digit = (byte) GetIntegerValue(c, 16);
                if (digit < 0 || digit > 15)
                {
                    // This exception propagates out of SetCommonCapabilities before any state is
                    // changed, so a malformed server hash leaves the class not negotiated.
                    throw new ArgumentException("Illegal hex character: " + c);
                }

                return digit;
            }
        }
    }
}
