/*
 * Event handler signature in the standard .NET pattern, taking a sender and
 * ElredorNewDataRowRequestEventArgs for new data row requests.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;

using Weltador.Elredor.ApplicationForms;
using Weltador.Elredor.Diagnostics;

namespace Weltador.Elredor.Windows.Forms.RecordEditor
{
	#region ElredorNewDataRowRequestEventHandler

	public delegate void ElredorNewDataRowRequestEventHandler(object sender, ElredorNewDataRowRequestEventArgs e);
	#endregion
}
