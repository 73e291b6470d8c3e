/*
 * Splits image resource keys of the form name[_WxH] into a base name and a pixel size. ExtractName
 * is a lenient strip used for lookups. Parse checks that at most one size segment appears and that
 * it ends the key, and it reports failures through its out parameter with a null result.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Weltador.Elredor.ThemeManager
{
    internal static class ImageResourceKeyParser
    {
        /// <summary>
        /// Anchored to the end, so only a trailing size suffix is treated as strippable.
        /// </summary>
        static Regex namePattern = new Regex("_\\d+[xX]\\d+$", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        /// <summary>
        /// Unanchored, so Parse can find size segments anywhere in the key and reject misplaced or
        /// repeated ones.
        /// </summary>
        static Regex sizePattern = new Regex("_\\d+[xX]\\d+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        static Regex digitsPattern = new Regex("\\d+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        public static string ExtractName(string resourceKey)
        {
            MatchCollection matches = namePattern.Matches(resourceKey);
            // When there is no trailing suffix, the key is returned unchanged.
            if (matches.Count != 1) {
                return resourceKey;
            }
            return resourceKey.Substring(0, matches[0].Index);
        }

        public static ImageResourceKey Parse(string resourceKey, out string error)
        {
            error = null;

            string name = null;
            string size = null;
            int width = 0;
            int height = 0;
            foreach (Match match in sizePattern.Matches(resourceKey)) {
                if (size == null) {
                    // Save_Hover_40x40 ends with its match, giving width 40 and height 40;
                    // Save_40x40_Hover fails here.
                    if (match.Index + match.Length == resourceKey.Length) {
                        size = match.Value;
                        MatchCollection numbers = digitsPattern.Matches(size);
                        width = int.Parse(numbers[0].Value);
                        height = int.Parse(numbers[1].Value);
                    } else {
                        error = string.Format(
@"Size should appear at the end of the resource key. Parsing failed: '{0}'.{1}", resourceKey, GetDeveloperHelpDescription());
                        return null;
                    }
                } else {
                    error = string.Format(
"Size should appear only once at the end of the resource key. More than one size segments found - parsing failed: '{0}'.{1}", resourceKey, GetDeveloperHelpDescription());
                    return null;
                }
            }

            // The prefix is removed before the name is cut, and the key stored in the result also
            // loses it.
            if (resourceKey.StartsWith("Resource/")) {
                resourceKey = resourceKey.Substring(9);
            }

            // A key without a size keeps width and height at zero and uses the whole key as its
            // name.
            name = size == null ? resourceKey : resourceKey.Substring(0, resourceKey.Length - size.Length);

            return new ImageResourceKey(resourceKey, name, width, height);
        }

        static string GetDeveloperHelpDescription()
        {
            return @"
Format of a resource key has to be '<resource-name>[_<width>x<height>]
Ex:
    Save
    Save_40x40
    Save_Hover_40x40
 NOTE: It is mandatory to mention width and height of the image in above format. Filenames without width and height are supported for backward compatibility only.";
        }
    }
}
