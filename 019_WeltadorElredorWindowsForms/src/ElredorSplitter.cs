using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Splitter whose mouse-move coordinates are mirrored for right-to-left layouts.
   /// </summary>
   public class ElredorSplitter : Splitter
   {
      private System.ComponentModel.Container components = null;

      public ElredorSplitter()
      {
         InitializeComponent();
      }

      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
      }
      #endregion
      #endregion
      
      #region Layout Mirroring Handling
      protected override void OnMouseMove(MouseEventArgs eArgs)
      {
         // X is transformed before base handling so a drag follows the pointer in a mirrored
         // layout. Only mouse moves are transformed here.
         eArgs = ElredorRightToLeftUtilities.TransformX(eArgs, this);
         base.OnMouseMove(eArgs);
      }
      #endregion
   }
}
