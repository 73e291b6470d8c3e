namespace Weltador.Application.Br.Server.BrClientReportExecutionHandler
{
   public class XlrStructResponseCopyValues : System.ComponentModel.INotifyPropertyChanged
   {
      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      private XlrStructResponse _ModifiedSource;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public XlrStructResponse ModifiedSource
      {
         get
         {
            return this._ModifiedSource;
         }
         set
         {
            this._ModifiedSource = value;
            this.OnPropertyChanged("ModifiedSource");
         }
      }

      #region INotifyPropertyChanged

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
      {
         if (this.PropertyChanged != null)
         {
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
         }
      }

      #endregion
   }
}
