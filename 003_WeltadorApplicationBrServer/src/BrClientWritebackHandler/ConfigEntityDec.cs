/*
 * Holds three string values, ETag, Info and Attr, and announces each assignment to them through
 * PropertyChanged, so code bound to an instance can react. Each setter stores the value first and
 * then raises the event with its own property name.
 */
namespace Weltador.Application.Br.Server.BrClientWritebackHandler {
    
    
    /// <summary>
    /// There are no comments for ConfigEntityDec in the schema.
    /// </summary>
    public class ConfigEntityDec : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Within this class, these backing fields are assigned only by the matching setters, so
        /// every change made here is announced.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ETag;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Info;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Attr;

        #region Primitive Properties

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ETag {
            get {
                return this._ETag;
            }
            set {
                this._ETag = value;
                // The event is raised on every set, even when the new value equals the old one, so
                // listeners can get repeated notices.
                this.OnPropertyChanged("ETag");
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Info {
            get {
                return this._Info;
            }
            set {
                this._Info = value;
                this.OnPropertyChanged("Info");
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string Attr {
            get {
                return this._Attr;
            }
            set {
                this._Attr = value;
                this.OnPropertyChanged("Attr");
            }
        }
        #endregion
        
        #region INotifyPropertyChanged Members
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null) {
            // With no subscribers the event field is null, and this check skips raising it.
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
        
    }
}
