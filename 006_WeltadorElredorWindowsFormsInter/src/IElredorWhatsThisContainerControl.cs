namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// A container control should use this interface to implement the functionality
   /// ..see description of IElredorWhatsThisImplementer
   /// </summary> 
   public interface IElredorWhatsThisContainerControl
   {
      /// <summary>
      /// Asks for whats this at position
      /// </summary>
      object GetTranslatableAt(int x, int y);
   }}
