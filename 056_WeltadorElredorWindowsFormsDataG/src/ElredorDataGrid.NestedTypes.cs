using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Represents the n-tier data grid control which this control is called Flexible Data Grid.
    /// </summary>
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
    {
        #region ToolTipInfo

        /// <summary>
        /// ToolTipInfo.
        /// </summary>
        public partial class ToolTipInfo
        {
            /// <summary>
            /// Gets or sets whether the tooltip should be use dropdown and specify dropdown size.
            /// </summary>
            [Description("Specifies whether the tooltip should be use dropdown and specify dropdown size.")]
            [DefaultValue(typeof(Size), "0, 0")]
            public Size DropDownSize
            {
                get { return dropDownSize; }
                set { dropDownSize = value; }
            }
        }
        #endregion
        #region FindAttributes

        /// <summary>
        /// Options used when finding values in the grid.
        /// </summary>
        internal class FindAttributes
        {
            /// <summary>
            /// Defaults: case-insensitive, whole-string match, searching only the current field and
            /// comparing actual values.
            /// </summary>
            public bool isMatchCase = false;
            public bool isMatchWholeString = true;
            public bool isFindInCurrentField = true;
            public bool isActualValue = true;
        }
        #endregion
        #region GridPropertyDescriptor

        /// <summary>
        /// Wraps another property descriptor and passes every call through to it, changing only the
        /// Browsable and, optionally, the DesignerSerializationVisibility attributes.
        /// </summary>
        internal class GridPropertyDescriptor : PropertyDescriptor
        {
            PropertyDescriptor baseDescriptor;

            public GridPropertyDescriptor(PropertyDescriptor baseDescriptor, bool browsable)
                : base(baseDescriptor)
            {
                this.baseDescriptor = baseDescriptor;
                // This overload changes only Browsable and leaves serialization as it was.
                SetAttributes(browsable, false, false);
            }
            public GridPropertyDescriptor(PropertyDescriptor baseDescriptor, bool serialize, bool setBrowsable)
                : base(baseDescriptor)
            {
                this.baseDescriptor = baseDescriptor;
                // When setBrowsable is false, the property stays browsable whatever serialize is.
                // When it is true, both visibility in the designer and serialization follow
                // serialize.
                SetAttributes(setBrowsable ? serialize : true, serialize, true);               
            }
            void SetAttributes(bool browsable, bool serialize, bool setDSV)
            {
                AttributeCollection attrs = baseDescriptor.Attributes;
                // With no attributes on the base descriptor, the inherited attributes are kept as
                // they are. An attribute that is not already present is never added, only
                // replaced.
                if (attrs.Count > 0)
                {
                    Attribute[] newAttrs = new Attribute[attrs.Count];
                    for (int i = 0; i < attrs.Count; i++)
                    {
                        if (attrs[i] is BrowsableAttribute)
                            newAttrs[i] = new BrowsableAttribute(browsable);
                        else if (setDSV && attrs[i] is DesignerSerializationVisibilityAttribute)
                                newAttrs[i] = new DesignerSerializationVisibilityAttribute(serialize ?DesignerSerializationVisibility.Visible : DesignerSerializationVisibility.Hidden);
                        else
                            newAttrs[i] = attrs[i];
                    }
                    // Replaces the attributes that were copied from the base descriptor in the
                    // constructor.
                    AttributeArray = newAttrs;
                }
            }

            // Delegate implementation of abstract methods to baseDescriptor:
            public override Type ComponentType{get{ return baseDescriptor.ComponentType;}}
            public override string Description{get{ return baseDescriptor.Description;}}
            public override bool IsReadOnly {get{ return baseDescriptor.IsReadOnly;}}
            public override Type PropertyType {get{ return baseDescriptor.PropertyType;}}
            public override bool CanResetValue(object component){ return baseDescriptor.CanResetValue(component);}
            public override object GetValue(object component){ return baseDescriptor.GetValue(component);}
            public override void ResetValue(object component){ baseDescriptor.ResetValue(component);}
            public override bool ShouldSerializeValue(object component){ return baseDescriptor.ShouldSerializeValue(component);}
            public override void SetValue(object component, object value){ baseDescriptor.SetValue(component,value);}
        }

        #endregion

        /// <summary>
        /// How a range is extended: FillSeries continues a series, and Copy repeats the source
        /// values.
        /// </summary>
        internal enum ExtendMode
        {
            FillSeries,
            Copy,
        }

        #region FilterItem

        /// <summary>
        /// FilterItem.
        /// </summary>
        private class FilterItem
        {
            public string text = null;
            public string translatableText = null;
            public ElredorDataGridCell cell;

            /// <summary>
            /// Initializes a new instance of the FilterItem.
            /// </summary>
            public FilterItem(string text, ElredorDataGridCell cell)
            {
                this.text = text;
                this.cell = cell;
            }

            /// <summary>
            /// Initializes new instance of FilterItem.
            /// </summary>
            public FilterItem(string text, string translatableText)
            {
                this.text = text;
                this.translatableText = translatableText;
            }


        }
        #endregion

        #region ElredorGridCommand

        /// <summary>
        /// Command used by the grid that can be hidden at run time.
        /// </summary>        
        protected internal class ElredorGridCommand : ElredorCommand
        {
            /// <summary>
            /// True by default, so a command is hidden only when this is set to false explicitly.
            /// </summary>
            bool runtimeVisible = true;

            /// <summary>
            /// Intializes a new instance of the ElredorGridCommand class.
            /// </summary>
            public ElredorGridCommand(): base()
            {
            }

            /// <summary>
            /// Intializes a new instance of the ElredorGridCommand class.
            /// </summary>
            public ElredorGridCommand(System.ComponentModel.IContainer container) : this()
            {
                if (container == null)
                {
                    throw new ArgumentNullException("container");
                }
                // Registering with the container ties this command's disposal to the container.
                container.Add(this);
            }

            /// <summary>
            /// Gets or set whether button has to be visible or not to be depending on oppositethe RUNTIMEVISIBLE  designtime property.
            /// The Visible property will change depending on what the Visible property is and 
            /// and the current access level of the user.
            /// </summary>
            public bool RuntimeVisible
            {
                get
                {
                    return runtimeVisible;
                }
                set
                {
                    runtimeVisible = value;                    
                }
            }

            /// <summary>
            /// Override event called by command container to indicate its time to determine what explorer container is saying about buttons visibility.
            /// </summary>
            public override void OnInquireEventFired(object sender, EventArgs e)
            {
                // The base call sets Visible first. Here it can only be narrowed, so
                // RuntimeVisible = false hides the command, but true never shows a command the
                // base hid.
                base.OnInquireEventFired(sender, e);
                Visible = runtimeVisible && Visible;
            }
        }
        #endregion
    }
}
