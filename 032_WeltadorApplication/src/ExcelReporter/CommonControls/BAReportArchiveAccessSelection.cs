using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// The user / user group access box of the report archive: a title, the chosen values as
    /// separated text, and a button that opens a list of values to add from. The owner fills the list
    /// on LovOpening and takes the picked rows on LovClosing; it compares the text with the values the
    /// box started with to find the added and the removed ones.
    /// </summary>
    public class BAReportArchiveAccessSelection : UserControl
    {
        public delegate void LovOpeningHandler(BAReportArchiveAccessSelection selectionObject);
        public delegate void LovClosingHandler(ArrayList selectionObject);

        public event LovOpeningHandler LovOpening;
        public event LovClosingHandler LovClosing;

        private readonly Label labelTitle = new Label();
        private readonly Button buttonLov = new Button();
        public SelectedValuesBox richTextBoxSelectedValues = new SelectedValuesBox();

        /// <summary>The chosen values; Tag holds their ids in the same order, as separated text.</summary>
        public class SelectedValuesBox : RichTextBox
        {
            public new string Tag { get; set; }
        }

        private List<string> originalValues = new List<string>();

        public BAReportArchiveAccessSelection()
        {
            labelTitle.Dock = DockStyle.Top;
            labelTitle.Height = 18;
            buttonLov.Text = "...";
            buttonLov.Dock = DockStyle.Right;
            buttonLov.Width = 28;
            buttonLov.Click += buttonLov_Click;
            richTextBoxSelectedValues.Dock = DockStyle.Fill;
            Controls.Add(richTextBoxSelectedValues);
            Controls.Add(buttonLov);
            Controls.Add(labelTitle);
        }

        public string Title
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }

        /// <summary>Rows of the list of values, column name to value.</summary>
        public List<Dictionary<string, object>> LovDataTable { get; set; } = new List<Dictionary<string, object>>();

        public string[] LovColumnDisplayNames { get; set; }

        /// <summary>Columns that travel with each row but are not shown.</summary>
        public ArrayList HiddenColums
        {
            get { return hiddenColumns; }
            set { hiddenColumns = value ?? new ArrayList(); }
        }

        private ArrayList hiddenColumns = new ArrayList();

        public string SortColumn { get; set; }

        public string LovTitle { get; set; }

        /// <summary>Values added since SetOriginalValues.</summary>
        public List<string> NewValues { get; private set; } = new List<string>();

        /// <summary>Values removed since SetOriginalValues.</summary>
        public List<string> RemovedValues { get; private set; } = new List<string>();

        public void SetOriginalValues(string text, string separator)
        {
            originalValues = Split(text, separator);
            NewValues = new List<string>();
            RemovedValues = new List<string>();
        }

        public void DetectModifications(string text, string separator)
        {
            List<string> current = Split(text, separator);
            NewValues = current.Where(v => !originalValues.Contains(v)).ToList();
            RemovedValues = originalValues.Where(v => !current.Contains(v)).ToList();
        }

        private static List<string> Split(string text, string separator)
        {
            return (text ?? string.Empty).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => v.Trim()).Where(v => v.Length > 0).Distinct().ToList();
        }

        private void buttonLov_Click(object sender, EventArgs e)
        {
            if (LovOpening != null)
                LovOpening(this);
            ArrayList picked = ShowLov();
            if (picked != null && picked.Count > 0 && LovClosing != null)
                LovClosing(picked);
        }

        /// <summary>Shows the list of values; the checked rows are handed back.</summary>
        private ArrayList ShowLov()
        {
            var table = LovDataTable ?? new List<Dictionary<string, object>>();
            string[] columns = LovColumnDisplayNames != null && LovColumnDisplayNames.Length > 0 ? LovColumnDisplayNames : table.SelectMany(r => r.Keys).Distinct().Where(k => !HiddenColums.Contains(k)).ToArray();
            using (var form = new Form { Text = LovTitle, Size = new Size(480, 360), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
                foreach (string column in columns)
                    list.Columns.Add(column, 140);
                IEnumerable<Dictionary<string, object>> rows = table;
                if (!string.IsNullOrEmpty(SortColumn))
                    rows = rows.OrderBy(r => r.ContainsKey(SortColumn) ? Convert.ToString(r[SortColumn]) : string.Empty);
                foreach (var row in rows)
                {
                    var item = new ListViewItem(columns.Select(c => row.ContainsKey(c) ? Convert.ToString(row[c]) : string.Empty).ToArray()) { Tag = row };
                    list.Items.Add(item);
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return null;
                return new ArrayList(list.CheckedItems.Cast<ListViewItem>().Select(i => i.Tag).ToList());
            }
        }
    }
}
