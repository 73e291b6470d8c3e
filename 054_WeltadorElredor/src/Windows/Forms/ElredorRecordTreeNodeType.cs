using System;
using System.Windows.Forms;


namespace Weltador.Elredor.Windows.Forms
{
	#region ElredorRecordTreeNodeType

	/// <summary>
	/// Type of node - Only used within the Package.
	/// </summary>
	internal enum ElredorRecordTreeNodeType
	{
		/// <summary>
		/// A node is either a row or one attribute of a row.
		/// </summary>
		Row,
		Attribute
	}

	#endregion
}
