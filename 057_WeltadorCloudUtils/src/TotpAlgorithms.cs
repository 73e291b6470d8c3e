/*
 * Generates and checks time-based one-time codes, and packs the settings needed to check them into
 * a byte blob. TotpClient turns a key, a time step and an optional PIN into a numeric code by HMAC
 * and dynamic truncation. TotpAuthenticator adds key generation and a tolerance window. When
 * one-time is on, it also uses a static replay cache shared by every instance. KeyServices lays
 * the blob out as key, PIN bytes and three trailing settings bytes, rebuilds an authenticator from
 * it, and encrypts it with AES under a key and IV hashed from the service instance, application,
 * user and device. Base32Encoder converts keys to and from text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Net;
using System.Collections;
using System.Security.Cryptography;
using System.IO;

namespace Weltador.Cloud.Utils
{
    public class TotpAuthenticator : TotpClient
    {
        /// <summary>
        /// KeyServices.ExtractKey and ExtractPin enforce the same bounds, so changing them changes
        /// which stored blobs can still be read.
        /// </summary>
        public const int MaximumKeyLength = 64;
        public const int DefaultKeyLength = 20;
        public const int MinimumKeyLength = 10;
        public const bool DefaultOneTime = false;

        /// <summary>
        /// HashMethod.Default becomes HmacSha512 in the TotpClient constructor, so this
        /// authenticator uses HMAC-SHA512, 30-second steps, six digits, 20-byte keys and no replay
        /// check.
        /// </summary>
        private static readonly TotpAuthenticator _default = new TotpAuthenticator(HashMethod.Default, TotpClient.DefaultStep, TotpClient.DefaultDigits, TotpAuthenticator.DefaultKeyLength, TotpAuthenticator.DefaultOneTime);
        /// <summary>
        /// Because it is static, replay state is shared by all authenticator instances in the
        /// process; its timer first purges expired entries after five minutes and then every
        /// eleven.
        /// </summary>
        private static readonly UsedIntervalCache _cache = new UsedIntervalCache(TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(11));

        private readonly int _keyLength;
        private readonly TimeSpan _lifetime;

        public static TotpAuthenticator Default
        {
            get { return _default; }
        }

        public TotpAuthenticator(HashMethod hashMethod, int step, int digits, int keyLength, bool oneTime)
            : base(hashMethod, step, digits)
        {

            // Clamps the requested length: 0 becomes 20, anything up to 10 becomes 10 and anything
            // from 64 up becomes 64, so 5 gives 10 and 100 gives 64.
            _keyLength = keyLength == 0 ? TotpAuthenticator.DefaultKeyLength : keyLength<=TotpAuthenticator.MinimumKeyLength ? TotpAuthenticator.MinimumKeyLength : TotpAuthenticator.MaximumKeyLength<=keyLength ? TotpAuthenticator.MaximumKeyLength : keyLength;
            // Step is the value already clamped by the base constructor, so at 30-second steps a
            // used interval stays blocked for 150 seconds; a zero lifetime doubles as the off flag
            // that OneTime reads.
            _lifetime = oneTime ? TimeSpan.FromSeconds(Step * 5) : TimeSpan.Zero; 
        }

        public int KeyLength
        {
            get { return _keyLength; }
        }

        public bool OneTime
        {
            get { return _lifetime > TimeSpan.Zero; }
        }

        /// <summary>
        /// Fills a key of the configured length from the cryptographic random generator; pass it to
        /// KeyServices.GetData with this same authenticator, because GetData requires the lengths
        /// to match.
        /// </summary>
        public byte[] GenerateKey()    
        {
            byte[] result = new byte[_keyLength];
            using (RandomNumberGenerator generator = new RNGCryptoServiceProvider())
            {
                generator.GetBytes(result);
            }
            return result;
        }

        /// <summary>
        /// data must be laid out as KeyServices.GetData builds it with this authenticator's key
        /// length; otherwise the key and PIN boundaries fall in the wrong place.
        /// </summary>
        public bool CheckCode(byte[] data, string code, int serviceInstanceId, string appName, string userName, string deviceId)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            if (code == null)
                throw new ArgumentNullException("code");

            DateTime now = DateTime.UtcNow;

            ulong interval = (ulong)GetInterval(now);

            // A code is accepted while the clock is up to two steps past the step it was made for
            // or one step before it, about 90 seconds behind or 30 ahead at 30-second steps.
            ulong[] intervals = new ulong[] { interval, interval -1, interval - 2, interval + 1 };

            byte[] key = KeyServices.ExtractKey(data, _keyLength);
            // The PIN is null when nothing lies between the key and the settings bytes, and
            // GetCode then hashes the counter alone.
            byte[] pin = KeyServices.ExtractPin(data, _keyLength);

            foreach (var i in intervals)
            {
                // The first matching interval decides the result; with one-time on, a repeat for
                // that interval and tuple returns false without trying the remaining intervals.
                if (ConstantTimeEquals(code, GetCode(key, i, pin)))
                {
                    // An interval is recorded only after a match, so wrong codes never add cache
                    // entries.
                    return !OneTime || _cache.Unused(i, now, _lifetime, UsedIntervalCache.Key(serviceInstanceId, appName, userName, deviceId));
                }
            }

            return false;
        }

        /// <summary>
        /// There is no early exit at the first difference: a length mismatch or any differing
        /// character sets bits in diff, and the loop always runs over the whole shorter length.
        /// </summary>
        private static bool ConstantTimeEquals(string a, string b)
        {
            uint diff = (uint)a.Length ^ (uint)b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++) diff |= (uint)a[i] ^ (uint)b[i];
            return diff == 0;
        }

        /// <summary>
        /// Remembers which intervals have been accepted for each tuple of service instance,
        /// application, user and device, so a one-time code cannot be reused while its entry is
        /// live.
        /// </summary>
        private class UsedIntervalCache
        {
            private struct UsedIntervalEntry
            {
                public ulong Interval;
                public DateTime Expiry;
            }

            private Dictionary<string, List<UsedIntervalEntry>> _cache = new Dictionary<string, List<UsedIntervalEntry>>();
            private Timer _timer;

            public UsedIntervalCache(TimeSpan timerDue, TimeSpan timerPeriod)
            {
                _timer = new Timer(new TimerCallback(OnTimer), null, timerDue, timerPeriod);
            }

            public static string Key(int serviceInstanceId, string appName, string userName, string deviceId)
            {
                // Invariant culture keeps the number formatted the same under any thread culture;
                // for example 7, "app", "u1", "d1" gives "7^app^u1^d1".
                return string.Format(CultureInfo.InvariantCulture, "{0}^{1}^{2}^{3}", serviceInstanceId, appName, userName, deviceId);
            }

            /// <summary>
            /// Returns true and records the interval when no live entry under this key holds it,
            /// and false for a repeat. Expired entries of this key are dropped on the way, so a
            /// repeat after expiry is accepted again.
            /// </summary>
            public bool Unused(ulong interval, DateTime now, TimeSpan lifetime, string key)
            {
                lock (_cache)
                {
                    List<UsedIntervalEntry> entries;
                    _cache.TryGetValue(key, out entries);
                    if (entries == null)
                    {
                        entries = new List<UsedIntervalEntry>();
                        _cache.Add(key, entries);
                    }
                    else
                    {
                        int i = 0;
                        while (i < entries.Count)
                        {
                            if (entries[i].Expiry < now)
                            {
                                // RemoveAt shifts the next entry into position i, so i is not
                                // advanced here.
                                entries.RemoveAt(i);
                            }
                            else
                            {
                                if (entries[i].Interval == interval)
                                {
                                    return false;
                                }
                                i++;
                            }
                        }
                    }
                    // Expiry counts from this use, for example now plus 150 seconds at 30-second
                    // steps.
                    entries.Add(new UsedIntervalEntry { Interval = interval, Expiry = now + lifetime });
                    return true;
                }
            }

            /// <summary>
            /// Runs on a thread-pool thread, so it takes the same lock as Unused before removing
            /// expired entries from every list.
            /// </summary>
            private void OnTimer(object state)
            {
                    lock (_cache)
                    {
                        DateTime now = DateTime.UtcNow;
                        foreach (var entries in _cache.Values.ToArray())
                        {
                            int i = 0;
                            while (i < entries.Count)
                            {
                                if (entries[i].Expiry < now)
                                {
                                    entries.RemoveAt(i);
                                }
                                else
                                {
                                    i++;
                                }
                            }
                        }
                    }
                
            }
        }
    }

    /// <summary>
    /// Blob layout: keyLength key bytes, then optional UTF-8 PIN bytes, then three settings bytes
    /// holding flags, key length and step.
    /// </summary>
    public static class KeyServices
    {
        /// <summary>
        /// Number of settings bytes at the end of every blob.
        /// </summary>
        const int AuthLength = 3;

        public static byte[] ExtractKey(byte[] data, int keyLength)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (keyLength < TotpAuthenticator.MinimumKeyLength || keyLength > TotpAuthenticator.MaximumKeyLength)
            {
                throw new ArgumentOutOfRangeException("keyLength");
            }
            // The blob must hold at least the key and the three settings bytes; a shorter one
            // throws instead of yielding a truncated key.
            if (data.Length < AuthLength + keyLength)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            return data.Take(keyLength).ToArray();
        }

        public static byte[] ExtractPin(byte[] data, int keyLength)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (keyLength < TotpAuthenticator.MinimumKeyLength || keyLength > TotpAuthenticator.MaximumKeyLength)
            {
                throw new ArgumentOutOfRangeException("keyLength");
            }
            if (data.Length < AuthLength + keyLength)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            // Whatever lies between the key and the settings is the PIN: 27 bytes with a 20-byte
            // key leave 4 PIN bytes, while 23 bytes leave none and return null.
            int pinLength = data.Length - keyLength - AuthLength;
            if(pinLength <= 0)
            {
                return null;
            }
            return data.Skip(keyLength).Take(pinLength).ToArray();
        }

        public static TotpAuthenticator ExtractAuthenticator(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (data.Length < AuthLength)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            // The flags byte holds the hash method in its low three bits, the one-time flag in bit
            // 3 and the digit count in its high four bits; the next byte is the key length and the
            // last is the step. For example, 0x6A gives hash 2 (HmacSha256), one-time on and 6
            // digits; the constructors clamp every value again.
            return new TotpAuthenticator((HashMethod)(data[data.Length - AuthLength] & 0x7), data[data.Length - 1], (data[data.Length - AuthLength] >> 4) & 0xf, data[data.Length - 2], (data[data.Length - AuthLength] & 0x8) != 0);
        }

        public static byte[] GetData(TotpAuthenticator authenticator, byte[] key, string pin)
        {
            if (authenticator == null)
            {
                throw new ArgumentNullException("authenticator");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (authenticator.KeyLength != key.Length)
            {
                throw new ArgumentOutOfRangeException("key");
            }
            // This is the inverse of ExtractAuthenticator. The masks lose nothing for the values
            // the constructors allow: hash 1 to 3, digits 6 to 9, key length at most 64 and step
            // at most 120.
            byte[] auth = new byte[] { (byte)(((byte)authenticator.Hash & 0x7) | ((authenticator.Digits & 0xf) << 4) | (authenticator.OneTime ? 0x8 : 0x0)), (byte)(authenticator.KeyLength & 0x7f), (byte)(authenticator.Step & 0x7f) };
            // An empty PIN string adds no bytes, so it reads back as null, just like a missing
            // PIN.
            if (pin == null)
            {
                return ((IEnumerable<byte>)key).Concat((IEnumerable<byte>)auth).ToArray();
            }
            return ((IEnumerable<byte>)key).Concat(PinServices.PinBytes(pin)).Concat((IEnumerable<byte>)auth).ToArray();

        }

        public static byte[] Encrypt(byte[] data, byte[] key, byte[] iv)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // Uses the provider's default CBC mode with PKCS7 padding; key and IV must be valid
            // AES sizes, which the 16-byte results of DeriveKey and DeriveIV are.
            using (SymmetricAlgorithm csp = new AesCryptoServiceProvider())
            {
                ICryptoTransform encryptor = csp.CreateEncryptor(key, iv);

                MemoryStream result = null;

                try
                {
                    result = new MemoryStream();

                    MemoryStream buffer = result;

                    using (CryptoStream stream = new CryptoStream(result, encryptor, CryptoStreamMode.Write))
                    {
                        // From here the CryptoStream owns the memory stream and disposes it, so
                        // result is cleared to keep the finally block from disposing it a second
                        // time; buffer keeps the reference for reading.
                        result = null;

                        stream.Write(data, 0, data.Length);
                    }

                    // Read only after the CryptoStream is disposed, because disposing writes the
                    // final padded block; MemoryStream.ToArray still works on a closed stream.
                    return buffer.ToArray();
                }
                finally
                {
                    if (result != null)
                    {
                        result.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors Encrypt with a decryptor; a wrong key or IV can surface as a
        /// CryptographicException when the CryptoStream is disposed and the padding is checked.
        /// </summary>
        public static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            using (SymmetricAlgorithm csp = new AesCryptoServiceProvider())
            {
                ICryptoTransform decryptor = csp.CreateDecryptor(key, iv);

                MemoryStream result = null;

                try
                {
                    result = new MemoryStream();

                    MemoryStream buffer = result;

                    using (CryptoStream stream = new CryptoStream(result, decryptor, CryptoStreamMode.Write))
                    {
                        result = null;

                        stream.Write(data, 0, data.Length);
                    }

                    return buffer.ToArray();
                }
                finally
                {
                    if (result != null)
                    {
                        result.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Hashes "deviceId^serviceInstanceId^appName^userName" with MD5 into 16 bytes, which is
        /// the AES-128 key size used by Encrypt and Decrypt.
        /// </summary>
        public static byte[] DeriveKey(int serviceInstanceId, string appName, string userName, string deviceId)
        {
            using (HashAlgorithm hash = new MD5CryptoServiceProvider())
            {
                CryptoStream stream = null;

                try
                {
                    stream = new CryptoStream(Stream.Null, hash, CryptoStreamMode.Write);

                    // Disposing the writer flushes its text as UTF-8 without a byte order mark and
                    // closes the CryptoStream, which completes the hash; hash.Hash is only set
                    // then, so it is read after this block.
                    using (TextWriter writer = new StreamWriter(stream))
                    {
                        // The writer now owns the CryptoStream, so the finally block must not
                        // dispose it again.
                        stream = null;

                        writer.Write(deviceId);
                        writer.Write('^');
                        writer.Write(serviceInstanceId);
                        writer.Write('^');
                        writer.Write(appName);
                        writer.Write('^');
                        writer.Write(userName);
                    }
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }

                return hash.Hash;
            }
        }

        /// <summary>
        /// Hashes the same fields as DeriveKey in a different order, so the IV differs from the key
        /// for the same inputs; its 16 bytes match the AES block size.
        /// </summary>
        public static byte[] DeriveIV(int serviceInstanceId, string appName, string userName, string deviceId)
        {
            using (HashAlgorithm hash = new MD5CryptoServiceProvider())
            {
                CryptoStream stream = null;

                try
                {
                    stream = new CryptoStream(Stream.Null, hash, CryptoStreamMode.Write);

                    using (TextWriter writer = new StreamWriter(stream))
                    {
                        stream = null;

                        writer.Write(serviceInstanceId);
                        writer.Write('^');
                        writer.Write(userName);
                        writer.Write('^');
                        writer.Write(appName);
                        writer.Write('^');
                        writer.Write(deviceId);
                    }
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }

                return hash.Hash;
            }
        }
    }

    /// <summary>
    /// The TotpClient constructor turns Default and every value other than HmacSha1 or HmacSha256
    /// into HmacSha512, so Default is never stored.
    /// </summary>
    public enum HashMethod : int
    {
        Default = 0,
        HmacSha1 = 1,
        HmacSha256 = 2,
        HmacSha512 = 3
    }

    public class TotpClient
    {
        public const HashMethod DefaultHash = HashMethod.Default;
        public const int MaximumStep = 120;
        public const int DefaultStep = 30;
        public const int MinimumStep = 1;
        public const int DefaultDigits = 6;

        /// <summary>
        /// Unix epoch in UTC; intervals count steps from this instant.
        /// </summary>
        private static readonly DateTime _start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly HashMethod _hashMethod;
        private readonly int _modulus;
        private readonly int _digits;
        private readonly string _format;
        private readonly ulong _step;

        public TotpClient(HashMethod hashMethod, int step, int digits)
        {
            // Keeps HmacSha1 and HmacSha256 and turns everything else, including Default and
            // unknown values, into HmacSha512.
            _hashMethod = hashMethod == HashMethod.HmacSha1 || hashMethod == HashMethod.HmacSha256 ? hashMethod : HashMethod.HmacSha512;

            // Uses the same clamp pattern as the key length: 0 gives 30, anything up to 1 gives 1
            // and 120 or more gives 120.
            _step = (ulong)(step == 0 ? DefaultStep : step <= MinimumStep ? MinimumStep : MaximumStep <= step ? MaximumStep : step);

            // Only 7, 8 and 9 are honoured; any other count, such as 4 or 10, falls back to six
            // digits with a modulus of one million.
            switch (digits)
            {
                case 7:
                    _modulus = 10000000;
                    _format = "D7";
                    _digits = 7;
                    break;
                case 8:
                    _modulus = 100000000;
                    _format = "D8";
                    _digits = 8;
                    break;
                case 9:
                    _modulus = 1000000000;
                    _format = "D9";
                    _digits = 9;
                    break;
                default:
                    _modulus = 1000000;
                    _format = "D6";
                    _digits = 6;
                    break;
            }
        }

        public HashMethod Hash
        {
            get { return _hashMethod; }
        }

        public int Digits
        {
            get { return _digits; }
        }

        public int Step
        {
            get { return (int)_step; }
        }

        public string GetCode(byte[] key, string pin)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // Uses the current UTC interval; a null PIN hashes the counter alone.
            return GetCode(key, GetInterval(DateTime.UtcNow), PinServices.PinBytes(pin));
        }

        internal string GetCode(byte[] key, ulong interval, byte[] pin)
        {
            // The counter is hashed as eight big-endian bytes, as in HOTP, whatever the machine's
            // byte order.
            byte[] data = BitConverter.GetBytes(interval);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }

            // PIN bytes follow the counter, so a PIN changes every code and the checker must use
            // the same PIN bytes.
            if ((pin != null) && (0 < pin.Length))
            {
                data = data.Concat(pin).ToArray();
            }
            
            byte[] hash;
            using (HMAC hmac = CreateHasher(key))
            {
                hash = hmac.ComputeHash(data);
            }

            // Dynamic truncation uses the low four bits of the last hash byte as an offset from 0
            // to 15 and reads the four bytes there big-endian with the sign bit cleared. Offset 15
            // reads bytes 15 to 18, which lie inside even the 20-byte SHA-1 hash.
            int index = hash[hash.Length - 1] & 0xf;
            int truncate = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(hash, index)) & int.MaxValue;
            int code = truncate % _modulus;
            // Zero-padded to the configured digits, so 1234 with six digits gives "001234".
            return code.ToString(_format, CultureInfo.InvariantCulture);
        }

        internal ulong GetInterval(DateTime dt)
        {
            // TotalSeconds is cast to whole seconds before the division, so 95.7 seconds at
            // 30-second steps gives interval 3.
            return (ulong)(dt - _start).TotalSeconds / _step;
        }

        private HMAC CreateHasher(byte[] key)
        {
            switch (_hashMethod)
            {
                case HashMethod.HmacSha256:
                    return new HMACSHA256(key);
                case HashMethod.HmacSha512:
                    return new HMACSHA512(key);
                // Only HmacSha1 reaches this branch, because the constructor stores nothing but
                // the three HMAC values.
                default: // Include other such as HashMethod.HmacSha1
                    return new HMACSHA1(key);
            }
        }
    }

    static class PinServices
    {
        /// <summary>
        /// Returns null for null and an empty array for an empty string, and GetCode treats both as
        /// no PIN.
        /// </summary>
        public static byte[] PinBytes(string pin)
        {
            if(pin == null)
            {
                return null;
            }
            return Encoding.UTF8.GetBytes(pin);
        }
    }
    public static class Base32Encoder
    {
        /// <summary>
        /// The RFC 4648 base32 alphabet; each character carries five bits.
        /// </summary>
        private const string Base32Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
        private const char PadChar = '=';

        public static string GetString(byte[] value)
        {
            if (value == null)
            {
                return null;
            }

            // Output length rounds up to whole eight-character blocks, one for every five input
            // bytes, so 6 bytes give 16 characters.
            int count = ((value.Length + 4) / 5) * 8;

            StringBuilder result = new StringBuilder(count);

            // index holds the five-bit group being built, and digit is how many bits of the next
            // byte that group still needs. For example, the byte 0x66 emits 'M' from its top five
            // bits and leaves its low three bits waiting, ending as "MY======".
            int index = 0;
            int digit = 5;

            foreach (int c in value)
            {
                index |= (c >> (8 - digit)) & 0x1F;

                result.Append(Base32Alphabet[index]);

                // When fewer than four bits are needed, the byte still holds a full group after
                // filling the pending one, so a second character is emitted.
                if (digit < 4)
                {
                    index = (c >> (3 - digit)) & 0x1F;

                    result.Append(Base32Alphabet[index]);

                    digit += 5;
                }

                digit -= 3;

                index = (c << digit) & 0x1F;
            }

            // Flushes the last partial group and pads with '='; when the input length is a
            // multiple of five, the output is already complete and nothing is added.
            if (result.Length < count)
            {
                result.Append(Base32Alphabet[index]);

                while (result.Length < count)
                {
                    result.Append(PadChar);
                }
            }

            return result.ToString();
        }

        public static byte[] GetBytes(string value)
        {
            if (value == null)
            {
                return null;
            }

            // Padding is removed first, so count floors to whole bytes and drops leftover bits;
            // "MY" gives 10 bits and one byte.
            value = value.TrimEnd(PadChar);

            int count = (value.Length * 5) / 8;

            byte[] result = new byte[count];

            int offset = 0;
            // digit counts the free bits left in octet; each character either fits wholly or
            // completes the byte and starts the next one with its remaining bits.
            int digit = 8;
            int octet = 0;

            foreach (char c in value)
            {
                int index = Base32Digit(c);

                if (digit > 5)
                {
                    octet |= index << (digit - 5);

                    digit -= 5;
                }
                else
                {
                    octet |= index >> (5 - digit);

                    result[offset++] = (byte)octet;

                    // Higher bits shifted beyond the byte here are discarded by the byte cast when
                    // the octet is stored.
                    octet = index << (3 + digit);

                    digit += 3;
                }
            }

            if (offset < count)
            {
                result[offset] = (byte)octet;
            }

            return result;
        }

        /// <summary>
        /// Upper- and lower-case letters give 0 to 25 and '2' to '7' give 26 to 31; anything else,
        /// such as '0', '1', '8' or an '=' left inside the string, throws.
        /// </summary>
        private static int Base32Digit(char value)
        {
            if (value < '2')
            {
                throw new ArgumentOutOfRangeException("value");
            }
            if (value <= '7')
            {
                return value - '2' + 26;
            }
            if (value < 'A')
            {
                throw new ArgumentOutOfRangeException("value");
            }
            if (value <= 'Z')
            {
                return value - 'A';
            }
            if (value < 'a')
            {
                throw new ArgumentOutOfRangeException("value");
            }
            if (value <= 'z')
            {
                return value - 'a';
            }
            throw new ArgumentOutOfRangeException("value");
        }
    }
}
