using System.Configuration;

namespace Weltador.Elredor.Core.Logging.Configuration
{
    /// <summary>
    /// The log writers of the "ElredorLogging" configuration section, keyed by Param and Typename.
    /// </summary>
    public class ElredorLogWriterCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new LogWriterElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            LogWriterElement writer = (LogWriterElement)element;
            return writer.Param + "|" + writer.TypeName;
        }
    }
}
