/*
 * Gives an editor control a settable size and access to its parent form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorMultilineEditorControl
	{
        Size EditorSize { get; set; }
        Form ParentForm { get; }
	}
}
