namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Guards against endless resize loops between linked controls. Each control registers the
   /// others, and HasBeenCalled stops a control from being re-entered during one pass.
   /// </summary>
   public interface IElredorRecursionBreaker
   {
      /// <summary>
      /// Registers connected control and inorder to brack the recursion
      /// of the OnClientSize in all resize controls.
      /// </summary>
      /// <param name="control"></param>
      void RegisterResizeControl(IElredorRecursionBreaker control);

      /// <summary>
      /// Returns true if OnSizeChanged method on this control has encountered
      /// then recursion bracket will not be called.
      /// </summary>
      bool HasBeenCalled
      {
         // Check this before calling into another control, so that a control already handled in
         // this pass is skipped.
         get;
      }
      
      /// <summary>
      /// Calls all the registered OnSizeChanged method in other controls.
      /// 
      /// Makes sure that OnSizeChanged method on other controls only call ones.
      /// </summary>
      void CallOnSizeChanged();
   }
}
