using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Extends System.Windows.Forms.LinkLabel - Represents a Windows label control that displays text as a Web link.
    /// All Weltador Application Framework controls begin with the prefix Elredor to indicate that 
    /// they are enabled for localization.
    /// </summary>
    public class ElredorLocalizedLinkLabel : LinkLabel
    {
        /// <summary>
        /// Creates a new instance of ElredorLocalizedLinkLabel
        /// </summary>
        public ElredorLocalizedLinkLabel()
        {
            
        }
    }
}
