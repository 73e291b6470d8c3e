using System;
using System.Windows.Forms;
using Weltador.Elredor.ApplicationForms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{	
    public partial class ElredorRichTextBox : ElredorForm
    {
        #region Private Fields

        /// <summary>
        /// Owning editor; the Clear button forwards to it, so it must not be null once the form is
        /// shown.
        /// </summary>
        private ElredorDataGridEditorRTF _editor;
        private string _currentText = null;
        #endregion

        #region Constructor

        internal ElredorRichTextBox()
            : this(null, null)
        {
        }

        /// <summary>
        /// The editor argument is read for MaxLength only when it is not null, so the parameterless
        /// constructor, which passes null, keeps the default MaxLength.
        /// </summary>
        public ElredorRichTextBox(string text, ElredorDataGridEditorRTF editor)
        {
            InitializeComponent();
            
            this._editor = editor;

            this.TrayHeight = 90;
            if (editor != null)
                this.elredorRichTextBox.MaxLength = editor.MaxLength;
            this.elredorRichTextBox.KeyPress += new KeyPressEventHandler(this.elredorRichTextBox_KeyPress);
            

            // Only a schema index inside the list is used; -1 or an index past the end leaves the
            // current schema untouched.
            if (UserSettings.SchemaIndex != -1 && UserSettings.SchemaIndex < UserSettings.Schemas.Count) {
                this.UserSettings.CurrentSchemaName = UserSettings.Schemas[UserSettings.SchemaIndex].Name;
                // The index is looked up again by name so it matches whatever IndexOf returns for
                // that schema.
                this.UserSettings.SchemaIndex = UserSettings.IndexOf(UserSettings.CurrentSchemaName);
            }
        }

        #endregion
        /// <summary>
        /// Don't call base ElredorForm OnHandleCreate as it will apply color from ElredorSchema.
        /// We want to stick with whatever are coloring given.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Theme colours are read from the registry at most once per form, because the flag is
            // cleared afterwards.
            if (readFonts) {
                Weltador.Elredor.ThemeManager.ThemeColors.GetFromRegistry(this);
                readFonts = false;
            }
        }


        /// <summary>
        /// Get and set work on RTF markup, not plain text; assigning plain text goes through the
        /// Rtf setter of the control.
        /// </summary>
        public string Text
        {
            get
            {
                return elredorRichTextBox.Rtf;
            }
            set
            {
                elredorRichTextBox.Rtf = value;
            }
        }

        /// <summary>
        /// Handlers attach to the inner rich text box, so they fire on edits in the editor rather
        /// than on form caption changes.
        /// </summary>
        public event System.EventHandler TextChanged
        {
            add
            {
                this.elredorRichTextBox.TextChanged += value;
            }
            remove
            {
                this.elredorRichTextBox.TextChanged -= value;
            }
        }

        private void elredorCancelButton_Click(object sender, EventArgs e)
        {
            _editor.ClickCancel();
        }

        private void elredorRichTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A snapshot of the RTF is kept at word and line boundaries (space, period, Enter,
            // Tab).
            switch (e.KeyChar) {
                case ' ': // Space character 
                case '.': // Period character 
                case '\n': // Enter character 
                case '\t': // Tab character 
                    _currentText = elredorRichTextBox.Rtf;
                    break;
            }

        }

    }
}
