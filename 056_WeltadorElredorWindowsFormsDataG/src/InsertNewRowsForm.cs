/*
 * A fixed dialog asks for a row count: each edit of the text box is parsed into the public rows
 * field, clamped to at least 1, and written back. OK and Cancel close it with their DialogResult,
 * and ShowDialogEx opens it modally over the window found from the grid's form. Callers read rows
 * after it closes.
 */
namespace Weltador.Elredor.Windows.Forms.DataGrid 
{
    internal class InsertNewRowsForm : ShadowForm 
    {
        private Weltador.Elredor.Windows.Forms.ElredorTextBox textBox1;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton btnOk;
        private Weltador.Elredor.Windows.Forms.ElredorCommandButton btnCancel;
        private System.ComponentModel.Container components;

        private InsertNewRowsForm() : this(null)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Set only while the handler rewrites textBox1.Text, so that the write does not reparse.
        /// </summary>
        private bool bInternal;
        public int rows = 1;

        public InsertNewRowsForm(Weltador.Elredor.Explorer.Interfaces.IElredorExplorer explorer) : base(explorer)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Text has just been loaded from resources, so the colon is added to that title.
            this.Text = this.Text + ":";
        }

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertNewRowsForm));
            textBox1 = new Weltador.Elredor.Windows.Forms.ElredorTextBox();
            btnOk = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            btnCancel = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
            SuspendLayout();
            // 
            // CommandManager
            // 
            CommandManager.Components.Add(btnCancel);
            CommandManager.Components.Add(btnOk);
            // 
            // textBox1
            // 
            textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            textBox1.TextChanged += new System.EventHandler(textBox1_TextChanged);
            // 
            // btnOk
            // 
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            // 
            // InsertNewRowsForm
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            CancelButton = btnCancel;
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(textBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InsertNewRowsForm";
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();

        }

        public System.Windows.Forms.DialogResult ShowDialogEx(ElredorDataGrid ctrl)
        {
            return ShowDialog((System.Windows.Forms.IWin32Window)Utilities.FindElredorExplorer(ctrl.FindForm()));
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            if (!bInternal)
            {
                try
                {
                    // Input that fails to parse keeps the previous value: "abc" after "5" leaves
                    // 5, and "-3" becomes 1.
                    rows = int.Parse(textBox1.Text);
                    if (rows < 1) rows = 1;
                }
                catch (System.ArgumentNullException)
                {
                }
                catch (System.FormatException)
                {
                }
                catch (System.OverflowException)
                {
                }

                // Setting Text raises TextChanged again, and the flag makes that nested call do
                // nothing.
                bInternal = true;
                textBox1.Text = rows.ToString();
                bInternal = false;
            }
        }
    }
}
