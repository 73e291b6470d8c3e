namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// A control implements this to supply a whats this dialog  
   /// For Forms: The underlying Form must return a form control as target when GetTranslatableAt
   /// is called upon, this because a  ElredorForm is not part
   /// of the user selectable objects - this recursivly defined and the design time
   /// constructs can be found in WElredorWhatsThis.cs
   /// </summary>
   public interface IElredorWhatsThisImplementer
   {
      /// <summary>
      /// Shows the "What's This" help for the control.
      /// </summary>
      void ShowWhatsThis();
   }
}
