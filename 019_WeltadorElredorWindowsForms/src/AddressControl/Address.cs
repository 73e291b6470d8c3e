/*
 * Holds the parts of a postal address as strings plus an optional ElredorCountry, and raises
 * Changed whenever a setter stores a value different from the current one.
 * ElredorAddressLayout.ParseAddress reads these properties to fill its display template, so a
 * listener on Changed can re-render the address after any edit. Assigning a property its current
 * value raises nothing.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.AddressControl
{
    class Address
    {
        #region Constructors & Destructors
        public Address()
        {
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised once per effective assignment, so setting three properties in a row raises it
        /// three times; the event data does not say which property changed.
        /// </summary>
        public event EventHandler Changed;
        #endregion

        #region Field Variables
        /// <summary>
        /// The string fields start empty rather than null, but the setters only test for
        /// inequality, so a caller can still store null.
        /// </summary>
        private string addressLine1 = string.Empty;
        private string addressLine2 = string.Empty;
        private string city = string.Empty;
        private string state = string.Empty;
        private string zipCode = string.Empty;
        private string county = string.Empty;
        /// <summary>
        /// Null means no country, and ParseAddress then skips its whole country step.
        /// </summary>
        private ElredorCountry country = null;
        #endregion

        #region Properties
        [Category("Behavior")]
        [Description("Specifies the country")]
        public ElredorCountry Country
        {
            get
            {
                return this.country;
            }
            set
            {
                // The country is compared by reference, so a different ElredorCountry object with the
                // same code still counts as a change.
                if (this.country != value)
                {
                    this.country = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies the 1st address line")]
        public string AddressLine1
        {
            get
            {
                return this.addressLine1;
            }
            set
            {
                // String inequality compares values ordinally, so "Main St" to "main st" counts as
                // a change, and so does empty to null.
                if (this.addressLine1 != value)
                {
                    this.addressLine1 = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies the 2nd address line")]
        public string AddressLine2
        {
            get
            {
                return this.addressLine2;
            }
            set
            {
                if (this.addressLine2 != value)
                {
                    this.addressLine2 = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies the city")]
        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                if (this.city != value)
                {
                    this.city = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies the state")]
        public string State
        {
            get
            {
                return this.state;
            }
            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies the Zip code")]
        public string ZipCode
        {
            get
            {
                return this.zipCode;
            }
            set
            {
                if (this.zipCode != value)
                {
                    this.zipCode = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]
        [Description("Specifies the county")]
        public string County
        {
            get
            {
                return this.county;
            }
            set
            {
                if (this.county != value)
                {
                    this.county = value;
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Event Methods
        /// <summary>
        /// The null test is needed because the event delegate is null while nobody has subscribed;
        /// a subclass can override this to react before or instead of the listeners.
        /// </summary>
        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }
        #endregion

    }
}
