using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Interface is used to force all code generated controls - 
    /// and indirectly all dynamically created controls that are subject to execption data collection -
    /// to subscribe to a common set of properties and behaviors:
    ///     Parent : used to walk up the control hierarchy to identify the context in which the
    ///     control is being used.  This should return the next ancestor, which will naturally be 
    ///     either a container or an assembly derived from a container that implements certain
    ///     framework features.
    ///     WhatsThisControlId : each control needs a sub-context deep within the general context.  This
    ///     string describes to the editor or browser the specific location 
    ///     (ex. "Form Detail/Part/BasicData")
    ///     DisplayText : the text associated with the control, for editing the context
    /// </summary>
	public interface IElredorFrameworkControl
	{
        /// <summary>
        /// Parent is used to walk up the control hierarchy and find the control's context.
        /// </summary>
        Control Parent { get; }
        string WhatsThisControlId { get; }
        string DisplayText { get; }
        /// <summary>
        /// Info carries the control metadata, alongside the whats-this id and display text.
        /// </summary>
        ElredorControlInfo Info { get; }
	}
}
