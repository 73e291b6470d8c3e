/*
 * Replaces text in the string property values of the instances behind the list view given through
 * ListView. Replace all walks every row, skips rows whose Tag is not a BusinessObjectInstance and
 * properties whose value is not a string, and rewrites each matching value in place through the
 * private Replace helper. The form closes with DialogResult.Yes only when at least one value
 * changed; otherwise it shows a not-found message and stays open.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// Search and replace in InstanceView: replaces a text in the property values of the instances
    /// listed in the view's list (each item's Tag is its instance). Yes when something was replaced.
    /// </summary>
    public class SearchReplace : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label labelReplace;
        private System.Windows.Forms.TextBox textBoxReplace;
        private System.Windows.Forms.CheckBox checkBoxMatchCase;
        private System.Windows.Forms.Button btnReplaceAll;
        private System.Windows.Forms.Button btnCancel;

        private LocalizeEngine translator;
        private BusinessObjectManager businessObjectManager;
        private ListView listView;
        private JobDriver jobDriver;

        public SearchReplace()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelSearch = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.labelReplace = new System.Windows.Forms.Label();
            this.textBoxReplace = new System.Windows.Forms.TextBox();
            this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelSearch.Location = new System.Drawing.Point(12, 15);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(90, 16);
            this.labelSearch.Text = "Find what:";
            this.textBoxSearch.Location = new System.Drawing.Point(108, 12);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(250, 21);
            this.labelReplace.Location = new System.Drawing.Point(12, 42);
            this.labelReplace.Name = "labelReplace";
            this.labelReplace.Size = new System.Drawing.Size(90, 16);
            this.labelReplace.Text = "Replace with:";
            this.textBoxReplace.Location = new System.Drawing.Point(108, 39);
            this.textBoxReplace.Name = "textBoxReplace";
            this.textBoxReplace.Size = new System.Drawing.Size(250, 21);
            this.checkBoxMatchCase.Location = new System.Drawing.Point(108, 66);
            this.checkBoxMatchCase.Name = "checkBoxMatchCase";
            this.checkBoxMatchCase.Size = new System.Drawing.Size(200, 20);
            this.checkBoxMatchCase.Text = "Match case";
            this.btnReplaceAll.Location = new System.Drawing.Point(202, 96);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Text = "Replace all";
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(283, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnReplaceAll;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 130);
            this.Controls.Add(this.labelSearch);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.labelReplace);
            this.Controls.Add(this.textBoxReplace);
            this.Controls.Add(this.checkBoxMatchCase);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchReplace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Replace";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            string search = textBoxSearch.Text;
            // An empty search text is found at every index, so it is refused here before any value
            // is touched; without a list view there is nothing to search.
            if (search == "" || listView == null)
            {
                return;
            }
            // Match case picks ordinal comparison; otherwise the case-insensitive ordinal variant
            // is used, so "abc" then matches "ABC".
            StringComparison comparison = checkBoxMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int replaced = 0;
            foreach (ListViewItem item in listView.Items)
            {
                BusinessObjectInstance instance = item.Tag as BusinessObjectInstance;
                if (instance == null)
                {
                    continue;
                }
                foreach (BusinessObjectPropertyInstance property in instance.Properties)
                {
                    string value = property.Value as string;
                    if (value == null || value.IndexOf(search, comparison) < 0)
                    {
                        continue;
                    }
                    property.Value = Replace(value, search, textBoxReplace.Text, comparison);
                    // Counts changed properties, not occurrences: a value holding the search text
                    // three times adds one.
                    replaced++;
                }
            }

            if (replaced == 0)
            {
                MessageBox.Show(this, LoadString("TEXT_SEARCH_NOT_FOUND", "The text was not found."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Replaces every occurrence from left to right, resuming the search just after the
        /// inserted text so that a replacement containing the search text is not matched again.
        /// Example, case ignored, search "x", replacement "yy" in "aXbx": index 1 gives "ayybx",
        /// the next search starts at 3 and finds index 4, giving "ayybyy", and the search from 6
        /// finds nothing.
        /// </summary>
        private static string Replace(string value, string search, string replacement, StringComparison comparison)
        {
            int index = value.IndexOf(search, comparison);
            while (index >= 0)
            {
                value = value.Substring(0, index) + replacement + value.Substring(index + search.Length);
                index = value.IndexOf(search, index + replacement.Length, comparison);
            }
            return value;
        }

        private string LoadString(string key, string fallback)
        {
            string text = translator != null ? translator.LoadString(key) : null;
            return string.IsNullOrEmpty(text) ? fallback : text;
        }

        public LocalizeEngine Translator
        {
            get { return translator; }
            set
            {
                translator = value;
                translator.TranslateForm("SearchReplace", this);
            }
        }

        public BusinessObjectManager BusinessObjectManager
        {
            get { return businessObjectManager; }
            set { businessObjectManager = value; }
        }

        public ListView ListView
        {
            get { return listView; }
            set { listView = value; }
        }

        public JobDriver JobDriver
        {
            get { return jobDriver; }
            set { jobDriver = value; }
        }
    }
}
