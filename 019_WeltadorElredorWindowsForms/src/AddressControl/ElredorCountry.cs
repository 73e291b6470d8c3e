/*
 * Pairs a country code with the text shown for that country. Address holds one of these, and
 * ParseAddress uses the code for "&COUNTRY_CODE" and the text for "&COUNTRY".
 */
namespace Weltador.Elredor.Windows.Forms.AddressControl
{
    public class ElredorCountry
    {
        #region Constructors & Destructors
        public ElredorCountry(string countryCode, string displayText)
        {
            this.countryCode = countryCode;
            this.displayText = displayText;
        }
        #endregion
        #region Field Variables
        private string countryCode = string.Empty;
        private string displayText = string.Empty;
        #endregion

        #region Properties
        public string CountryCode
        {
            get
            {
                return this.countryCode;
            }
        }

        public string DisplayText
        {
            get
            {
                return this.displayText;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returning the display text lets list controls show the country name for this object.
        /// </summary>
        public override string ToString()
        {
            return this.displayText;
        }
        #endregion
    }
}
