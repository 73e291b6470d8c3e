namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Text shown under the "Show details" link of ElredorMessageBox, such as the call stack of an
    /// exception.
    /// </summary>
    public class ElredorMessageBoxDetails
    {
        private string text;

        public ElredorMessageBoxDetails(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
        }
    }
}
