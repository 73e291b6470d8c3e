/*
 * Holds a read-only result key together with a layout id and a language code. All three are set
 * once through the constructor.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// A default instance has ResultKey 0 and null LayoutId and LanguageCode.
    /// </summary>
    public struct ReportPrintInstance
    {
        private double resultKey;
        private string layoutId;
        private string languageCode;

        public ReportPrintInstance(double resultKey, string layout, string language)
        {
            this.resultKey = resultKey;
            this.layoutId = layout;
            this.languageCode = language;
        }

        public double ResultKey
        {
            get { return resultKey; }
        }

        public string LayoutId
        {
            get { return layoutId; }
        }

        public string LanguageCode
        {
            get { return languageCode; }
        }
    }
}
