/*
 * Lets an object attach an error clue with text to a control and remove it again.
 */
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public interface IElredorUIClue
   {
      void AddErrorClue(Control sourceControl, string info);
      void RemoveErrorClue(Control sourceControl); 
   }
}
