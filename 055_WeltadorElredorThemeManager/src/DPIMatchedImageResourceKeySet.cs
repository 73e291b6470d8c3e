/*
 * Builds a lookup from image base names to the size variant best suited to the current DPI scale,
 * then answers lookups by full resource key. Update must run before GetResourceKeyForCurrentDPI.
 * Update groups the sized image entries of the theme table by name and picks one variant per
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.ThemeManager
{
    internal class DPIMatchedImageResourceKeySet
    {
        /// <summary>
        /// Keyed by base name without the size suffix; Update clears and rebuilds it.
        /// </summary>
        private Dictionary<string, DPIMatchedImageResourceKey> resourceKeysForCurrentDPI = new Dictionary<string, DPIMatchedImageResourceKey>();

        public void Update(Hashtable sourceThemeTable)
        {
            resourceKeysForCurrentDPI.Clear();

            Dictionary<string, List<ImageResourceKey>> keysInSource = new Dictionary<string, List<ImageResourceKey>>();

            foreach (string resourceKey in sourceThemeTable.Keys) {
                string svgPath = sourceThemeTable[resourceKey] as string;
                // Only string values recognised as image resources are considered; keys that fail
                // to parse, or whose HasSize is false, are skipped.
                if (svgPath != null && ImageResourceKey.IsKnownImageResource(svgPath)) {
                    string extractedResourceName = null;
                    var key = ImageResourceKeyParser.Parse(resourceKey, out extractedResourceName);
                    if (key != null && key.HasSize) {
                        AddKey(keysInSource, key);
                    }
                }
            }

            foreach (string name in keysInSource.Keys) {
                resourceKeysForCurrentDPI[name] = FindResourceKeyForCurrentDPI(keysInSource[name]);
            }
        }

        public DPIMatchedImageResourceKey GetResourceKeyForCurrentDPI(string resourceKey)
        {
            // Strips a trailing _WxH suffix, so Save_40x40 finds the entry stored under Save.
            string name = ImageResourceKeyParser.ExtractName(resourceKey);
            DPIMatchedImageResourceKey matchedKey = null;

            if (resourceKeysForCurrentDPI.TryGetValue(name, out matchedKey)) {
                return matchedKey;
            }

            return null;
        }


        private DPIMatchedImageResourceKey FindResourceKeyForCurrentDPI(List<ImageResourceKey> sizes)
        {
            // A lone variant is used as is, with its own size and no scaling.
            if (sizes.Count == 1) {
                var key = sizes[0];
                return new DPIMatchedImageResourceKey(key, key.Width, key.Height);
            }

            // The last entry after this sort is treated as the minimal size, and its width scaled
            // by DPI is the threshold for the loop below.
            sizes.Sort(ImageResourceKey.DescendingComparer);
            var minimalSize = sizes.Last();
            float dpiAwareWidth = ElredorDPIUtilities.ScaleF(minimalSize.Width);
            float dpiAwareHeight = ElredorDPIUtilities.ScaleF(minimalSize.Height);
            var matchedKey = minimalSize;

            // The loop keeps the last variant, in sorted order, whose width still reaches the
            // threshold. With sizes 64, 32, 16 and scale 1.5, the threshold is 24: 64 and 32
            // qualify, and 16 stops the loop, giving 32.
            foreach (var size in sizes) {
                if (size.Width >= dpiAwareWidth) {
                    matchedKey = size;
                } else {
                    break;
                }
            }

            // The display size is the scaled minimal size, not the matched variant's own size, so
            // a larger image is drawn down to it.
            return new DPIMatchedImageResourceKey(matchedKey, dpiAwareWidth, dpiAwareHeight);
        }

        private void AddKey(Dictionary<string, List<ImageResourceKey>> data, ImageResourceKey key)
        {
            List<ImageResourceKey> keys;
            if (!data.TryGetValue(key.Name, out keys)) {
                keys = new List<ImageResourceKey>();
                data[key.Name] = keys;
            }

            keys.Add(key);
        }
    }
}
