/*
 * Wraps an existing Windows Forms control, with an identifier and a display text, so it can be
 * exposed through IElredorFrameworkControl. The wrapper is itself a Control that sits apart from
 * the wrapped one.
 */
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ElredorSalFrameworkControl : Control, IElredorFrameworkControl
    {
        string whatsThisId = null;
        string displayText = null;
        System.Windows.Forms.Control control = null;

        public string WhatsThisControlId
        {
            get { return whatsThisId; }
        }

        public string DisplayText
        {
            get { return displayText; }
        }

        public System.Windows.Forms.Control Control
        {
            get { return control; }
        }

        public System.Windows.Forms.Control ControlParent
        {
            get { return control.Parent; }
        }        

        public ElredorSalFrameworkControl(string whatsThisId, string displayText, System.Windows.Forms.Control control)
        {
            this.whatsThisId = whatsThisId;
            this.displayText = displayText;
            this.control = control;
            // The wrapper takes the wrapped control's TabIndex. A null control throws here, so
            // Control is never null after construction.
            this.TabIndex = control.TabIndex;
        }

        public ElredorControlInfo Info
        {
            get { return null; }
        }
        /// <summary>
        /// The explicit interface Parent returns this wrapper's own parent. ControlParent returns
        /// the wrapped control's parent instead.
        /// </summary>
        System.Windows.Forms.Control IElredorFrameworkControl.Parent
        {
            get
            {
                return Parent;
            }
        }
    }
}
