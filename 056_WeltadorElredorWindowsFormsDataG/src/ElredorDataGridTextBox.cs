using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;



namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class ElredorDataGridTextBox : System.Windows.Forms.UserControl, IElredorDataGridEditorText
    {
        private bool usePercentageMark;
        private bool isInternal;
        private ElredorDataGrid dataGrid;

        private TextBoxEx txtEditor;
        private ElredorLabelEx label1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Instanciates a new ElredorDataGridTextBox
        /// </summary>
        public ElredorDataGridTextBox()
        {
            InitializeComponent();
            this.txtEditor.TextChanged += (sender, e) => this.OnTextChanged(e);

            // The control's background follows the inner text box so the margin around it matches;
            // the themed colours are then applied to the text box itself.
            this.BackColor = this.txtEditor.BackColor;
            this.TextControl.BackColor = Elredor.ThemeManager.ElredorThemedStyles.DataGrid.CellBackground;
            this.TextControl.ForeColor = Elredor.ThemeManager.ElredorThemedStyles.DataGrid.CellForeground;

        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls whether pecentage mark should be visible or not
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets or sets a value indicating pecentage mark visible or not.")]
        [DefaultValue(false)]
        public bool UsePercentageMark
        {
            get { return usePercentageMark; }
            set
            {
                this.usePercentageMark = value;
                this.ReinitPercentageMark();
            }
        }


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Category("Behavior")]
        [Browsable(false)]
        [Description("Controls whether the text in the edit control can be changed or not.")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return txtEditor.ReadOnly; }
            set { txtEditor.ReadOnly = value; }
        }

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Category("Behavior")]
        [Browsable(false)]
        [Description("Controls the maximum number of characters allowed.")]
        public int MaxLength
        {
            get { return txtEditor.MaxLength; }
            set { txtEditor.MaxLength = value; }
        }


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TextBox TextControl
        {
            get { return txtEditor; }
        }

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Browsable(false)]
        [Description("Indicates whether to convert the characters as they are typed to uppercase or lowercase characters.")]
        [DefaultValue(CharacterCasing.Normal)]
        public CharacterCasing CharacterCasing
        {
            get { return txtEditor.CharacterCasing; }
            set { txtEditor.CharacterCasing = value; }
        }


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                txtEditor.BackColor = value;
            }
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        [Browsable(false)]
        public override bool Focused
        {
            get { return txtEditor.Focused; }
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return txtEditor.ContextMenuStrip; }
            set { txtEditor.ContextMenuStrip = value; }
        }


        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return this.txtEditor.Text;
            }
            set
            {
                this.txtEditor.Text = value;
            }
        }


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Multiline
        {
            get { return txtEditor.Multiline; }
            set { txtEditor.Multiline = value; }
        }






        
        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        public void Focus()
        {
            this.txtEditor.Focus();
        }




        private void ReinitPercentageMark()
        {
            // Width is reset on every call first, so shrinking for the percent sign in one call
            // does not carry over to the next.
            this.txtEditor.Width = this.Width - 3;

            if (usePercentageMark)
            {
                if (this.label1 == null)
                {
                    // The label is created on first use only and then only shown or hidden.
                    this.label1 = new ElredorLabelEx();

                    this.label1.BackColor = Color.Transparent;
                    this.label1.Location = new Point(176, 1);
                    this.label1.Name = "label1";
                    this.label1.Size = new Size(16, 16);
                    this.label1.Text = "%";

                    this.Controls.Add(label1);
                }

                // The percent sign is shown only when there is text to follow.
                this.label1.Visible = !ElredorString.IsEmpty(this.txtEditor.Text);

                if (this.label1.Visible == true)
                {
                    Graphics g = this.txtEditor.CreateGraphics();
                    // The sign is placed just after the measured text width. For example, text 40
                    // pixels wide starting at left 2 puts the label at 40.
                    Size s = g.MeasureString(this.txtEditor.Text, this.txtEditor.Font).ToSize();
                    g.Dispose();

                    this.label1.Left = this.txtEditor.Left + s.Width - 2;
                    // If the sign would run past the control's edge, it is pinned to the right
                    // edge and the text box shrinks by the label width to make room.
                    if (this.label1.Right > this.Width)
                    {
                        this.label1.Left = this.Width - this.label1.Width;
                        this.txtEditor.Width = this.Width - 3 - this.label1.Width;
                    }
                    this.label1.BringToFront();
                }
            }
            else
            {
                if (this.label1 != null)
                    this.label1.Visible = false;
            }
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // The sign is repositioned on every text change so it keeps following the end of the
            // text.
            this.ReinitPercentageMark();

            // Changes made through CellValue are not reported back to the grid.
            if (!isInternal && DataGridEditorValueChanged != null)
                DataGridEditorValueChanged(this, e);
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (dataGrid == null)
            {
                dataGrid = this.Parent as ElredorDataGrid;

                if (dataGrid != null)
                {
                    // Only a fully opaque grid colour is copied, so a semi-transparent one does
                    // not become the editor's background.
                    if (dataGrid.BackColor.A == 255)
                        this.BackColor = dataGrid.BackColor;
                }
            }
        }

        /// <summary>
        /// Used internally by implementers. Do not call it directly.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.ReinitPercentageMark();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEditor = new TextBoxEx();
            this.SuspendLayout();
            // 
            // txtEditor
            // 
            this.txtEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEditor.AutoSize = false;
            this.txtEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditor.Location = new System.Drawing.Point(2, 1);
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.Size = new System.Drawing.Size(125, 63);
            this.txtEditor.TabIndex = 0;
            this.txtEditor.Text = "";
            // 
            // ElredorDataGridTextBox
            // 
            this.Controls.Add(this.txtEditor);
            this.Name = "ElredorDataGridTextBox";
            this.Size = new System.Drawing.Size(128, 64);
            this.ResumeLayout(false);

        }
        #endregion

        #region IElredorDataGridEditor Members

        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Browsable(false)]
        public virtual event EventHandler DataGridEditorValueChanged;


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CellValue
        {
            get { return this.Text; }
            set
            {
                // Loading a value is marked internal so OnTextChanged does not report it as an
                // edit; null loads as an empty string.
                isInternal = true;
                if (value != null)
                    this.Text = value.ToString();
                else
                    this.Text = "";
                isInternal = false;
            }
        }


        /// <summary>
        /// Used internally by <see cref="ElredorDataGrid">ElredorDataGrid</see>, but accessable for customizing purposes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CursorPosition
        {
            get
            {
                return txtEditor.SelectionStart;
            }
            set
            {
                txtEditor.SelectionStart = value;
            }
        }

        #endregion
    }
}
