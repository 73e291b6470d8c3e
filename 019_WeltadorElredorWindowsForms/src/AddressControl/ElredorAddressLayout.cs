/*
 * Holds one country's two layout templates and interprets them. The display layout is text with
 * &-placeholders that ParseAddress fills from an Address, then splits into non-empty trimmed
 * lines. The edit layout is newline-separated "$KEY=value" entries giving a row, column and width
 * per field. GetElementIndex maps each placeholder to an index from 1 to 7, and the index is
 * prefixed with R, C or W to build the key. GetVisibility treats a field as shown only when all
 * three of its values are nonzero.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Weltador.Elredor.Windows.Forms.AddressControl
{
    public class ElredorAddressLayout
    {
        #region Constructors & Destructors
        public ElredorAddressLayout(string displayLayout, string editLayout, string countryCode, bool defaultDisplayLayout, bool defaultEditLayout)
        {
            this.displayLayout = displayLayout;
            this.editLayout = editLayout;
            this.countryCode = countryCode;
            this.defaultDisplayLayout = defaultDisplayLayout;
            this.defaultEditLayout = defaultEditLayout;
        }
        #endregion

        #region Field Variables
        private bool defaultDisplayLayout = false;
        private bool defaultEditLayout = false;
        private string countryCode = string.Empty;
        private string displayLayout = string.Empty;
        private string editLayout = string.Empty;
        #endregion

        #region Properties
        internal const string placeHolderAddressLine1 = "&ADDRESS1";
        internal const string placeHolderAddressLine2 = "&ADDRESS2";
        internal const string placeHolderZipCode = "&ZIP_CODE";
        internal const string placeHolderCity = "&CITY";
        internal const string placeHolderState = "&STATE";
        internal const string placeHolderCounty = "&COUNTY";
        /// <summary>
        /// "&amp;COUNTRY" is a prefix of "&amp;COUNTRY_CODE", which is why ParseAddress replaces
        /// the code placeholder first.
        /// </summary>
        internal const string placeHolderCountry = "&COUNTRY";
        internal const string placeHolderCountryCode = "&COUNTRY_CODE";

        public bool DefaultDisplayLayout
        {
            get
            {
                return this.defaultDisplayLayout;
            }
        }

        public bool DefaultEditLayout
        {
            get
            {
                return this.defaultEditLayout;
            }
        }

        public string CountryCode
        {
            get
            {
                return this.countryCode;
            }
        }

        public string DisplayLayout
        {
            get
            {
                return this.displayLayout;
            }
        }

        public string EditLayout
        {
            get
            {
                return this.editLayout;
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// A key with no entry, or one that fails to parse, reads as 0, so such a field is hidden;
        /// "$R4=2\n$C4=1\n$W4=0" hides the city.
        /// </summary>
        internal bool GetVisibility(string placeHolder)
        {
            return GetRow(placeHolder) != 0 && GetColumn(placeHolder) != 0 && GetWidth(placeHolder) != 0;
        }

        /// <summary>
        /// Width is returned unrounded, so "$W1=150.5" yields 150.5.
        /// </summary>
        internal double GetWidth(string placeHolder)
        {
            string elementIndex = string.Format("W{0}", GetElementIndex(placeHolder));
            return GetEditValue(elementIndex);
        }

        /// <summary>
        /// Math.Round rounds halves to even, so a column of 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal int GetColumn(string placeHolder)
        {
            string elementIndex = string.Format("C{0}", GetElementIndex(placeHolder));
            return (int)(Math.Round(GetEditValue(elementIndex)));
        }

        internal int GetRow(string placeHolder)
        {
            string elementIndex = string.Format("R{0}", GetElementIndex(placeHolder));
            return (int)(Math.Round(GetEditValue(elementIndex)));
        }

        /// <summary>
        /// Example: the template "&amp;ADDRESS1\n&amp;ADDRESS2\n&amp;CITY &amp;ZIP_CODE" with line1
        /// "1 Main St", an empty line2, city "Springfield" and zip "12345" gives the lines "1 Main
        /// St" and "Springfield 12345", because the empty second line is dropped.
        /// </summary>
        internal string[] ParseAddress(Address address)
        {
            string retStr = displayLayout;

            retStr = retStr.Replace(placeHolderAddressLine1, address.AddressLine1);
            retStr = retStr.Replace(placeHolderAddressLine2, address.AddressLine2);
            retStr = retStr.Replace(placeHolderCity, address.City);
            retStr = retStr.Replace(placeHolderState, address.State);
            retStr = retStr.Replace(placeHolderZipCode, address.ZipCode);
            retStr = retStr.Replace(placeHolderCounty, address.County);

            // With no country set, any country placeholders stay in the text unchanged.
            if (address.Country != null)
            {
                // IndexOf also matches inside "&COUNTRY_CODE", so a template holding only the code
                // takes the replace branch. A template with neither placeholder gets the country
                // name appended as its own last line.
                if (retStr.IndexOf(placeHolderCountry) == -1)
                    retStr = string.Format("{0}\n{1}", retStr, address.Country.DisplayText);
                else
                {
                    // The code placeholder must be replaced before "&COUNTRY"; in the other order,
                    // "&COUNTRY_CODE" would become the display text followed by "_CODE".
                    retStr = retStr.Replace(placeHolderCountryCode, address.Country.CountryCode);
                    retStr = retStr.Replace(placeHolderCountry, address.Country.DisplayText);
                }
            }

            // Splitting only on '\n' leaves a trailing '\r' from "\r\n" templates, and the Trim
            // below removes it.
            string[] lines = retStr.Split('\n');
            ArrayList arrList = new ArrayList();
            for (int i = lines.GetLowerBound(0); i <= lines.GetUpperBound(0); i++)
            {
                lines[i] = lines[i].Trim();
                if (lines[i].Length > 0)
                    arrList.Add(lines[i]);
            }

            string[] retLines = new string[arrList.Count];
            arrList.CopyTo(retLines);
            return retLines;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds "$KEY=", then takes the text after it up to the next newline or the end of the
        /// layout. Example: with "$R1=1\n$C1=2\n$W1=150", the key "C1" finds "$C1=" and reads "2",
        /// giving 2.0.
        /// </summary>
        private double GetEditValue(string searchString)
        {
            string editValue = string.Empty;
            searchString = string.Format("${0}=", searchString);
            int startPos = editLayout.IndexOf(searchString) + searchString.Length;

            if (editLayout.Length < startPos)
                return 0;

            int endPos = editLayout.IndexOf("\n", startPos);
            if (endPos == -1)
                endPos = editLayout.Length;

            editValue = editLayout.Substring(startPos, endPos - startPos);

            // In a culture whose separator is a comma, "1.5" becomes "1,5", which the
            // current-culture TryParse below reads as 1.5.
            editValue = editValue.Replace(".", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator); // If there is a value in edit layout the local settings should not affect it

            double retValue = 0;
            // On a parse failure TryParse leaves 0 in retValue, so the result is the same as a
            // missing entry.
            double.TryParse(editValue, out retValue);

            return retValue;
        }

        private string GetElementIndex(string placeHolder)
        {
            string retStr = string.Empty;

            switch (placeHolder)
            {
                case placeHolderAddressLine1: retStr = "1";
                    break;
                case placeHolderAddressLine2: retStr = "2";
                    break;
                case placeHolderZipCode: retStr = "3";
                    break;
                case placeHolderCity: retStr = "4";
                    break;
                case placeHolderState: retStr = "5";
                    break;
                case placeHolderCounty: retStr = "6";
                    break;
                case placeHolderCountry: retStr = "7";
                    break;
            }

            return retStr;
        }
        #endregion
    }
}
