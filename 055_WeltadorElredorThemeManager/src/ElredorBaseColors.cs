/*
 * Exposes a palette of named colors as static properties, each resolved by
 * ElredorThemeManager.GetColor from its theme key with a hard-coded default, and offers ways to
 * build colors directly. FromHex turns hex text into an opaque color: separator characters are
 * stripped, the length and digits are checked, and each two-digit pair becomes one channel.
 * FromName looks a property name up in a case-insensitive table. Colors builds that table on first
 * use, under a lock, by reading every public static Color property through reflection, and never
 * rebuilds it.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Collections;
using System.Reflection;

namespace Weltador.Elredor.ThemeManager
{
    /// <summary>
    /// Holds only static members. Every color property passes this type name and its own property
    /// name to ElredorThemeManager.GetColor as the theme key, and its built-in value as the default.
    /// Renaming a property without changing its key string, or the reverse, changes which theme
    /// entry it reads.
    /// </summary>
    public struct ElredorBaseColors
    {
        /// <summary>
        /// Static field initializers run in textual order before this body, so ColorConstantsLock
        /// starts as string.Empty and is replaced with "colorConstants" before any member can be
        /// used. Colors locks on whatever object this field holds, so it must stay non-null;
        /// Monitor.Enter throws on a null object.
        /// </summary>
        static ElredorBaseColors()
        {
            ColorConstantsLock = "colorConstants";
        }

        public static Color BaseColor01Purple
        {
            get
            {
                // The default argument is evaluated before GetColor is called, so FromHex parses
                // and validates this literal on every read, even when the theme supplies its own
                // value; a malformed literal in any of these properties would throw on each read
                // of it.
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor01Purple", FromHex("#4D3452"));
            }
        }

        public static Color BaseColor02VioletRed
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor02VioletRed", FromHex("#6C252F"));
            }
        }

        public static Color BaseColor03DarkRed
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor03DarkRed", FromHex("#912310"));
            }
        }

        public static Color BaseColor04OrangeRed
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor04OrangeRed", FromHex("#BB4101"));
            }
        }

        public static Color BaseColor05DarkOrange
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor05DarkOrange", FromHex("#DE7700"));
            }
        }

        public static Color BaseColor06Orange
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor06Orange", FromHex("#F1AC03"));
            }
        }

        public static Color BaseColor07GoldenKhaki
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor07GoldenKhaki", FromHex("#DAC21A"));
            }
        }

        public static Color BaseColor08LightOlive
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor08LightOlive", FromHex("#A7B439"));
            }
        }

        public static Color BaseColor09LightOliveDrab
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor09LightOliveDrab", FromHex("#7DA052"));
            }
        }

        public static Color BaseColor10DarkSeaGreen
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor10DarkSeaGreen", FromHex("#5D8C67"));
            }
        }

        public static Color BaseColor11DarkCyan
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor11DarkCyan", FromHex("#3C727A"));
            }
        }

        public static Color BaseColor12DarkSteelBlue
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor12DarkSteelBlue", FromHex("#375070"));
            }
        }

        public static Color BaseColor13NewRed
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor13NewRed", FromHex("#DF1C00"));
            }
        }

        public static Color BaseColor14NewYellow
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor14NewYellow", FromHex("#FFB401"));
            }
        }

        public static Color BaseColor15NewLightGreen
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor15NewLightGreen", FromHex("#C0E16E"));
            }
        }

        public static Color BaseColor16NewLightBlue
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor16NewLightBlue", FromHex("#63A6B9"));
            }
        }

        public static Color BaseColor17NewGreen
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor17NewGreen", FromHex("#417A1C"));
            }
        }

        public static Color BaseColor18NewBrown
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor18NewBrown", FromHex("#97400B"));
            }
        }

        public static Color BaseColor19NewOrange
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor19NewOrange", FromHex("#E25800"));
            }
        }

        public static Color BaseColor20NewDarkRed
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor20NewDarkRed", FromHex("#B50F1D"));
            }
        }

        public static Color BaseColor1
        {
            get
            {
                // Same default as BaseColor13NewRed, but under its own key, so a theme can give
                // the two properties different colors; equal defaults do not tie them together.
                return ElredorThemeManager.GetColor("ElredorBaseColors", "BaseColor1", FromHex("#DF1C00"));
            }
        }

        public static Color WELTADOR_Black
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Black", FromHex("#000000"));
            }
        }

        public static Color WELTADOR_White
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_White", FromHex("#FFFFFF"));
            }
        }

        public static Color WELTADOR_Blue
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Blue", FromHex("#0087C1"));
            }
        }

        public static Color WELTADOR_Green
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Green", FromHex("#96C03A"));
            }
        }

        public static Color WELTADOR_Orange
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Orange", FromHex("#F7AC00"));
            }
        }

        public static Color WELTADOR_Pink
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Pink", FromHex("#C20069"));
            }
        }

        public static Color WELTADOR_Purple
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Purple", FromHex("#873E8D"));
            }
        }

        public static Color WELTADOR_Red
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Red", FromHex("#E53527"));
            }
        }

        public static Color WELTADOR_Yellow
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Yellow", FromHex("#D3C116"));
            }
        }

        public static Color WELTADOR_Dark_Blue
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Dark_Blue", FromHex("#006996"));
            }
        }

        public static Color WELTADOR_Dark_Green
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Dark_Green", FromHex("#369B30"));
            }
        }

        public static Color WELTADOR_Dark_Orange
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Dark_Orange", FromHex("#EC6706"));
            }
        }

        public static Color WELTADOR_Light_Blue
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Light_Blue", FromHex("#1FA8D2"));
            }
        }

        public static Color WELTADOR_Light_Green
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Light_Green", FromHex("#BAD37B"));
            }
        }

        public static Color WELTADOR_Light_Pink
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Light_Pink", FromHex("#D26393"));
            }
        }

        public static Color WELTADOR_Light_Purple
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Light_Purple", FromHex("#A878AE"));
            }
        }

        public static Color WELTADOR_Dark_Gray
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Dark_Gray", FromHex("#4B4A4D"));
            }
        }

        public static Color WELTADOR_Light_Gray
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WELTADOR_Light_Gray", FromHex("#E2E2E2"));
            }
        }

        public static Color WorkAreaColor01
        {
            get
            {
                // The eleven WorkArea defaults run from the strongest green at 01 toward almost
                // white at 11; each has its own key, so a theme may set any step independently and
                // break that progression.
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor01", FromHex("#93BF35"));
            }
        }

        public static Color WorkAreaColor02
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor02", FromHex("#9CC544"));
            }
        }

        public static Color WorkAreaColor03
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor03", FromHex("#A4CB53"));
            }
        }

        public static Color WorkAreaColor04
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor04", FromHex("#AED063"));
            }
        }

        public static Color WorkAreaColor05
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor05", FromHex("#B7D674"));
            }
        }

        public static Color WorkAreaColor06
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor06", FromHex("#C0DC85"));
            }
        }

        public static Color WorkAreaColor07
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor07", FromHex("#CAE298"));
            }
        }

        public static Color WorkAreaColor08
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor08", FromHex("#D4E8AB"));
            }
        }

        public static Color WorkAreaColor09
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor09", FromHex("#DFEEBF"));
            }
        }

        public static Color WorkAreaColor10
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor10", FromHex("#E9F3D3"));
            }
        }

        public static Color WorkAreaColor11
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "WorkAreaColor11", FromHex("#F4F9E9"));
            }
        }

        public static Color ChromeColor01
        {
            get
            {
                // Color.Black is a named known color, while FromHex returns an unnamed ARGB color;
                // System.Drawing's == also compares names and known-color state, so this default
                // is not == to WELTADOR_Black's default even though both give the same ToArgb
                // value.
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor01", Color.Black);
            }
        }

        public static Color ChromeColor02
        {
            get
            {
                // The three-argument FromArgb sets alpha to 255, as FromHex does, so this default
                // has the same channels as FromHex("#1D1D1D"); 29 is hex 1D.
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor02", Color.FromArgb(29, 29, 29));
            }
        }

        public static Color ChromeColor03
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor03", Color.FromArgb(41, 41, 41));
            }
        }

        public static Color ChromeColor04
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor04", Color.FromArgb(46, 46, 46));
            }
        }

        public static Color ChromeColor05
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor05", Color.FromArgb(49, 49, 49));
            }
        }

        public static Color ChromeColor06
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor06", Color.FromArgb(51, 51, 51));
            }
        }

        public static Color ChromeColor07
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor07", Color.FromArgb(71, 71, 71));
            }
        }

        public static Color ChromeColor08
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor08", Color.FromArgb(77, 77, 77));
            }
        }

        public static Color ChromeColor09
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor09", Color.FromArgb(92, 92, 92));
            }
        }

        public static Color ChromeColor10
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor10", Color.FromArgb(97, 97, 97));
            }
        }

        public static Color ChromeColor11
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor11", Color.FromArgb(103, 103, 103));
            }
        }

        public static Color ChromeColor12
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor12", Color.FromArgb(214, 214, 214));
            }
        }

        public static Color ChromeColor13
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor13", Color.FromArgb(236, 236, 236));
            }
        }

        public static Color ChromeColor14
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor14", Color.FromArgb(240, 240, 240));
            }
        }

        public static Color ChromeColor15
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "ChromeColor15", Color.White);
            }
        }

        public static Color SignalAlarm
        {
            get
            {
                // SignalAlarm, SignalWarning and SignalOK share their defaults with
                // BaseColor04OrangeRed, BaseColor06Orange and BaseColor08LightOlive but read
                // separate keys, so changing one key does not change its twin through this code.
                return ElredorThemeManager.GetColor("ElredorBaseColors", "SignalAlarm", FromHex("#BB4101"));
            }
        }

        public static Color SignalWarning
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "SignalWarning", FromHex("#F1AC03"));
            }
        }

        public static Color SignalOK
        {
            get
            {
                return ElredorThemeManager.GetColor("ElredorBaseColors", "SignalOK", FromHex("#A7B439"));
            }
        }

        public static Color FromHex(string hex)
        {
            // hex is passed by ref so the digits below are read from the stripped string; without
            // ref, "#E53527" would still start with '#', and hex[0] would not be a digit.
            CheckHexFormat(ref hex);

            // Uri.FromHex turns one hex digit, upper or lower case, into 0 to 15, so each pair
            // gives 16 times the first digit plus the second, from 0 to 255. Example: "#E53527"
            // strips to "E53527"; red is 16*14+5 = 229, green 16*3+5 = 53, blue 16*2+7 = 39.
            int red = 0x10 * Uri.FromHex(hex[0]) + Uri.FromHex(hex[1]);
            int green = 0x10 * Uri.FromHex(hex[2]) + Uri.FromHex(hex[3]);
            int blue = 0x10 * Uri.FromHex(hex[4]) + Uri.FromHex(hex[5]);

            // The three-argument FromArgb gives alpha 255, so every color from FromHex is fully
            // opaque; no form of the input can set alpha.
            return Color.FromArgb(red, green, blue);
        }

        public static Color FromHex(string red, string green, string blue)
        {
            // Each part is stripped and must then be exactly two hex digits, so ("#E5", "35",
            // "27") becomes "E5", "35" and "27".
            CheckHexFormat(ref red, ref green, ref blue);

            // Joining the three checked pairs gives a six-digit string such as "E53527", which the
            // single-string FromHex checks again before parsing; that second check passes for any
            // input that got here.
            return FromHex(red + green + blue);
        }

        /// <summary>
        /// Looks the name up case-insensitively among the public Color properties of this type, so
        /// "weltador_red" finds WELTADOR_Red. An unknown name returns transparent black (alpha 0)
        /// instead of throwing. A null name throws from the Hashtable indexer.
        /// </summary>
        public static Color FromName(string name)
        {
            object namedColor = GetNamedColor(name);
            if (namedColor != null)
            {
                // The table holds only values that FillConstants read from Color properties, so
                // this unboxing cast matches the stored type.
                return (Color)namedColor;
            }
            return Color.FromArgb(0, 0, 0, 0);
        }

        private static void CheckHexFormat(ref string hex)
        {
            // Stripping comes before the length check, so "#E5 35 27", "E5,35,27" and "#E5#35#27"
            // all reduce to "E53527" and pass, while "E53527FF" fails on length.
            StripNumberSign(ref hex);

            if (hex.Length != 6)
            {
                throw new ArgumentException("Color Hex value is not valid. Must be in format HHHHHH, or #HHHHHH, or #HH#HH#HH");
            }

            // The pattern has no anchors, but the string is exactly six characters and the pattern
            // needs six, so a match must cover the whole string. IgnoreCase lets lowercase input
            // such as "e53527" through, while "E535G7" fails here.
            Regex regex = new Regex(hexPattern6, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            if (!regex.IsMatch(hex))
            {
                throw new ArgumentOutOfRangeException("hex", "Hex value is not valid. Must be in hex format 0-F");
            }
        }

        private static void CheckHexFormat(ref string red, ref string green, ref string blue)
        {
            StripNumberSign(ref red);
            StripNumberSign(ref green);
            StripNumberSign(ref blue);

            // The length test covers all three parts before any digit test, so a part of the wrong
            // length raises ArgumentException even if another part also holds a bad digit.
            if (red.Length != 2 || green.Length != 2 || blue.Length != 2)
            {
                throw new ArgumentException("Color Hex value is not valid. Must be in format HH,HH,HH");
            }

            Regex regex = new Regex(hexPattern2, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Parts are tested in red, green, blue order, and the first failing one names the
            // exception's parameter.
            if (!regex.IsMatch(red))
            {
                throw new ArgumentOutOfRangeException("red", "Hex value is not valid. Must be in hex format 0-F");
            }
            if (!regex.IsMatch(green))
            {
                throw new ArgumentOutOfRangeException("green", "Hex value is not valid. Must be in hex format 0-F");
            }
            if (!regex.IsMatch(blue))
            {
                throw new ArgumentOutOfRangeException("blue", "Hex value is not valid. Must be in hex format 0-F");
            }
        }

        private static void StripNumberSign(ref string s)
        {
            // Every occurrence of each character is removed wherever it appears, not only a
            // leading sign, so "E 5,3 5" becomes "E535". A null string throws
            // NullReferenceException at the first Contains, before any format message.
            if (s.Contains("#"))
            {
                s = s.Replace("#", "");
            }
            if (s.Contains(" "))
            {
                s = s.Replace(" ", "");
            }
            if (s.Contains(","))
            {
                s = s.Replace(",", "");
            }
            if (s.Contains(";"))
            {
                s = s.Replace(";", "");
            }
            if (s.Contains(":"))
            {
                s = s.Replace(":", "");
            }
        }

        private static object GetNamedColor(string name)
        {
            // Reading Colors builds the table on the first call. The table's comparer ignores
            // case, and a missing key gives null, which FromName turns into its fallback.
            return Colors[name];
        }

        /// <summary>
        /// hexPattern6 is built from this field during static initialization, so this declaration
        /// must stay above it; with the order swapped, hexPattern2 would still be null at that
        /// point, hexPattern6 would become an empty pattern, and the six-digit check would accept
        /// any six characters.
        /// </summary>
        private static string hexPattern2 = "[0-9a-f][0-9a-f]";
        private static string hexPattern6 = hexPattern2 + hexPattern2 + hexPattern2;

        /// <summary>
        /// Null until the first read of Colors, then the filled table; no code here sets it back to
        /// null, so the first build is the one FromName keeps using.
        /// </summary>
        private static Hashtable colorConstants;

        private static string ColorConstantsLock = string.Empty;

        private static Hashtable Colors
        {
            get
            {
                Hashtable hashtable;
                // The unlocked check lets every read after the first skip the lock.
                if (colorConstants == null)
                {
                    bool lockTaken = false;
                    object lockObject = null;
                    try
                    {
                        lockObject = ColorConstantsLock;
                        System.Threading.Monitor.Enter(lockObject, ref lockTaken);
                        // Checked again inside the lock: a thread that waited while another built
                        // the table sees it set here and does not build a second one.
                        if (colorConstants == null)
                        {
                            // The table is filled in a local and only then stored in
                            // colorConstants, so a thread passing the outer, unlocked check never
                            // sees a half-filled table.
                            hashtable = new Hashtable(StringComparer.OrdinalIgnoreCase);
                            FillConstants(hashtable, typeof(ElredorBaseColors));
                            colorConstants = hashtable;
                        }
                    }
                    finally
                    {
                        // Monitor.Exit runs only when Enter actually took the lock; exiting a lock
                        // that is not held throws SynchronizationLockException.
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(lockObject);
                        }
                    }
                }
                return colorConstants;
            }
        }

        internal static void FillConstants(Hashtable hash, Type enumType)
        {
            // MethodAttributes.FamANDAssem is 2 and Family is 4, so together they equal the access
            // value of Public (6). Requiring both bits plus Static keeps only public static
            // getters, since no other defined access level has both bits set.
            System.Reflection.MethodAttributes attributes = System.Reflection.MethodAttributes.FamANDAssem | System.Reflection.MethodAttributes.Family | System.Reflection.MethodAttributes.Static;
            object[] index;
            // GetProperties with no binding flags returns only public properties, instance and
            // static alike; the attribute test below drops the instance ones.
            foreach (PropertyInfo propertyInfo in enumType.GetProperties())
            {
                // Only Color-typed properties enter the table, so FromName finds the palette
                // properties but not methods such as FromHex or properties of other types.
                if (propertyInfo.PropertyType == typeof(Color))
                {
                    // GetGetMethod with no argument returns the getter only when it is public and
                    // null otherwise, which the null test handles; properties without a public
                    // getter are left out.
                    var methodInfo = propertyInfo.GetGetMethod();
                    if (methodInfo != null && (methodInfo.Attributes & attributes) == attributes)
                    {
                        // Both GetValue arguments are null because the getter is static and takes
                        // no index parameters. The key is the exact property name; since the table
                        // ignores case, names differing only in case would overwrite each other,
                        // the later one winning.
                        index = null;
                        // Reading the value runs the getter, which goes through
                        // ElredorThemeManager.GetColor. The table therefore holds the colors as they
                        // resolved when it was first built, and FromName keeps returning those
                        // values.
                        hash[propertyInfo.Name] = propertyInfo.GetValue(null, index);
                    }
                }
            }
        }
    }
}
