namespace Weltador.Application.Br.Server.BrClientReportExecutionHandler
{
   public class StreamInfoRec : System.ComponentModel.INotifyPropertyChanged
   {
      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      private string _FileName;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      private string _MimeType;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public string FileName
      {
         get
         {
            return this._FileName;
         }
         set
         {
            this._FileName = value;
            this.OnPropertyChanged("FileName");
         }
      }

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public string MimeType
      {
         get
         {
            return this._MimeType;
         }
         set
         {
            this._MimeType = value;
            this.OnPropertyChanged("MimeType");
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
