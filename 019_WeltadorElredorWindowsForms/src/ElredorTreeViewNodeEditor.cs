using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// UITypeEditor to allow CollectionEditor to be launched
   /// </summary>
	public class ElredorTreeViewNodeEditor : UITypeEditor{

      private CollectionEditor nodeEditor;

      public ElredorTreeViewNodeEditor(){}

      /// <summary>
      /// A new CollectionEditor for ElredorTreeNodeCollection is built on each edit, and its result is
      /// what the grid stores back.
      /// </summary>
      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value){
         nodeEditor = new CollectionEditor (typeof(ElredorTreeNodeCollection));
			value = nodeEditor.EditValue (context, provider, value);
			return value;
		}

      /// <summary>
      /// Modal (an ellipsis button) only when there is an instance to edit. Otherwise the base
      /// style applies.
      /// </summary>
      public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
         if (context != null && context.Instance != null) {
            return UITypeEditorEditStyle.Modal;
         }
         return base.GetEditStyle (context);
		}
   }
}
