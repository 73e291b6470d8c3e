/*
 * Defines three plain data holders whose string properties announce every change through
 * INotifyPropertyChanged. Each setter stores the value in its private field and then calls the
 * class's own OnPropertyChanged with the property's name, and that method raises PropertyChanged
 * only when something has subscribed. StreamInfoRec carries FileName and MimeType. EntityDec and
 * ConfigEntityDec have the same ETag, Info and Attr members, but they are separate types, so one
 * cannot be passed where the other is expected. The classes share no state and need no particular
 * order of calls.
 */
namespace Weltador.Application.Br.Server.BrClientFrameworkServicesHandler
{
    // <summary>
    // There are no comments for StreamInfoRec in the schema.
    // </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
    public partial class StreamInfoRec : global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for FileName; it stays null until the setter runs, because a string field
        /// defaults to null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _FileName;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _MimeType;

        /// <summary>
        /// Reading this property never raises an event; only the setter does.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                // The field is assigned before the notification, so any handler that reads
                // FileName during the event already sees the new value.
                this._FileName = value;
                // No check compares the new value with the old one, so setting the same name
                // again, or setting null, still raises PropertyChanged.
                this.OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Works the same way as FileName: it reads and writes its own field and reports the
        /// literal name "MimeType".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        #region INotifyPropertyChanged Members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Because this method is protected and virtual, a derived class can override it to observe
        /// or suppress every notification these setters send.
        /// </summary>
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            // With no subscribers the event is null, and the call is skipped instead of throwing
            // NullReferenceException.
            if ((this.PropertyChanged != null))
            {
                // The sender is this instance and the event arguments carry the name the setter
                // passed. For example, setting MimeType gives handlers a PropertyName of
                // "MimeType".
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }

    // <summary>
    // There are no comments for EntityDec in the schema.
    // </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
    public partial class EntityDec : global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields of EntityDec; all three start as null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ETag;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Info;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Attr;

        /// <summary>
        /// Setting ETag stores the value and then raises PropertyChanged with "ETag", even if the
        /// value is unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ETag
        {
            get
            {
                return this._ETag;
            }
            set
            {
                this._ETag = value;
                // The literal must match the property name exactly, because listeners that filter
                // on PropertyName would otherwise miss the change; renaming the property needs
                // this string renamed too.
                this.OnPropertyChanged("ETag");
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Subscribers registered here receive one notification per setter call on ETag, Info or
        /// Attr.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The CallerMemberName default only applies when the argument is left out; every setter
        /// here passes its name explicitly, so the default is not used.
        /// </summary>
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }

    // <summary>
    // There are no comments for ConfigEntityDec in the schema.
    // </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
    public partial class ConfigEntityDec : global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// ConfigEntityDec keeps its own copies of these fields; instances do not share state with
        /// EntityDec objects.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _ETag;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Info;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private string _Attr;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public string ETag
        {
            get
            {
                return this._ETag;
            }
            set
            {
                // The assignment happens first and the notification second, as in the other two
                // classes.
                this._ETag = value;
                this.OnPropertyChanged("ETag");
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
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

        #region INotifyPropertyChanged Members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same null-checked raise as in the other two classes; with no subscribers, a property set
        /// just stores the value.
        /// </summary>
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected virtual void OnPropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
}
