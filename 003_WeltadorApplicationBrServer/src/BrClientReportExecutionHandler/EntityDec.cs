namespace Weltador.Application.Br.Server.BrClientReportExecutionHandler
{
   public class EntityDec : System.ComponentModel.INotifyPropertyChanged
   {
      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      private string _ETag;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      private string _Info;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      private string _Attr;

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public string ETag
      {
         get
         {
            return this._ETag;
         }
         set
         {
            this._ETag = value;
            this.OnPropertyChanged("ETag");
         }
      }

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public string Info
      {
         get
         {
            return this._Info;
         }
         set
         {
            this._Info = value;
            this.OnPropertyChanged("Info");
         }
      }

      [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.7.0")]
      public string Attr
      {
         get
         {
            return this._Attr;
         }
         set
         {
            this._Attr = value;
            this.OnPropertyChanged("Attr");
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
