using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Shows an invalid bound value as an error clue on the containers around the control that
   /// show clues (IElredorUIClue), and takes the clue away again.
   /// </summary>
   internal class ElredorUIClueManager
   {
      public void SetControlHints(Control control, ElredorAttributeInfo attributeInfo)
      {
         ElredorInvalidValue invalid = attributeInfo.Value as ElredorInvalidValue;
         for (Control parent = control.Parent; parent != null; parent = parent.Parent)
         {
            IElredorUIClue clue = parent as IElredorUIClue;
            if (clue == null)
               continue;
            if (invalid != null)
               clue.AddErrorClue(control, invalid.ErrorText);
            else
               clue.RemoveErrorClue(control);
         }
      }

      /// <summary>
      /// A value the user changed is no longer the invalid one the clue was shown for.
      /// </summary>
      public void ResetUIClue(Control control, bool emptyValue)
      {
         for (Control parent = control.Parent; parent != null; parent = parent.Parent)
         {
            IElredorUIClue clue = parent as IElredorUIClue;
            if (clue != null)
               clue.RemoveErrorClue(control);
         }
      }
   }
}
