namespace Weltador.Application.BusinessAnalyticsAddIn
{
    /// <summary>
    /// The add-in's entry class. Office asks it for its automation object when the COM add-in
    /// "Weltador.Application.BusinessAnalyticsAddIn" connects, and hands that object out as COMAddIn.Object.
    /// </summary>
    public partial class ThisAddIn
    {
        /// <summary>One automation object per loaded add-in</summary>
        private AddinUtilities addinUtilities;

        /// <summary>
        /// Returns the object that other add-ins and workbook customizations reach through COMAddIn.Object.
        /// </summary>
        public object RequestComAddInAutomationService()
        {
            if (this.addinUtilities == null)
            {
                this.addinUtilities = new AddinUtilities();
            }
            return this.addinUtilities;
        }
    }
}
