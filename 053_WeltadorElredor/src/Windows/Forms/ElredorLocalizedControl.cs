using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Extends System.Windows.Forms.Control - the base class for all other GUI controls.
    /// All Weltador Application Framework controls begin with the prefix Elredor to indicate that 
    /// they are enabled for localization.
    /// </summary>    
    public class ElredorLocalizedControl : Control
    {
        /// <summary>
        /// Creates a new instance of ElredorLocalizedControl
        /// </summary>
        public ElredorLocalizedControl()
        {

        }
    }
}
