/*
 * Event data for editing a node's label: it names the node, carries the proposed text and lets
 * handlers reject the edit through CancelEdit.
 */
using System;
using System.Windows.Forms ; 
using Weltador.Elredor.Windows.Forms;
namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Summary description for ElredorTreeViewNodeLabelEditEventArgs.
	/// </summary>
	public class ElredorTreeViewNodeLabelEditEventArgs : EventArgs{

      private ElredorTreeNode node ; 
		private bool cancelEdit ; 
		private string label ; 

		/// <summary>
		/// With this constructor Label stays null, so handlers must allow for no new text.
		/// </summary>
		public ElredorTreeViewNodeLabelEditEventArgs (ElredorTreeNode node){
         this.node = node ; 
			cancelEdit = false ; 
			label = null  ; 
		}

		public ElredorTreeViewNodeLabelEditEventArgs (ElredorTreeNode node, string label){
			cancelEdit = false ; 
			this.node = node ; 
			this.label = label ; 
		}

		public ElredorTreeNode Node {
			get {return node ; }
		}

		public string Label {
			get {return label ; }
		}

		/// <summary>
		/// Starts false in both constructors; a handler sets it true to reject the edit.
		/// </summary>
		public bool CancelEdit {
			get {return cancelEdit ; }
			set {cancelEdit = value ; }
		}

	}
}
