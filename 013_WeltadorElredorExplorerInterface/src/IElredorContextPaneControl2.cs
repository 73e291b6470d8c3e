namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// This Interface is used by all Controls to be displayed on Slide Pane (“*” views).
   /// </summary>
   public interface IElredorContextPaneControl2
   {
      /// <summary>
      /// This method returns the caption(P0) of
      /// the Process Overview control
      /// </summary>
       string POName { get;  }
   }
} 
