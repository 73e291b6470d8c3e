// Example of 019's index list and rich-text box (Weltador.Elredor.Windows.Forms), which no program here shows: a list
// of parts grouped by kind (its right-click menu sorts, groups, expands and finds) above a note in the rich-text box,
// with its toolbar and its right-click menu (Find, Replace, Insert hyperlink).
using System;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Examples.WindowsForms
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms requires the UI thread to run in a single-threaded apartment for its
        /// COM-based parts, such as the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // names and captions pair up by index: names[i] is both the table column and the field
            // bound by the list's i-th column, and captions[i] is that column's heading.
            string[] names = { "PART_NO", "DESCRIPTION", "KIND" }, captions = { "Part", "Description", "Kind" };
            ElredorDataColumnCollection meta = new ElredorDataColumnCollection("PART");
            // Every column is Alpha, which the cast to ElredorAlphaAttribute when filling the rows
            // relies on.
            foreach (string name in names)
                meta.Add(name, ElredorAttributeType.Alpha);
            ElredorDataTable parts = new ElredorDataTable(meta);
            // Each entry holds its values in names order, separated by '|'. "V-10|Gate
            // valve|Valve" gives PART_NO V-10, DESCRIPTION Gate valve and KIND Valve.
            foreach (string entry in new[] { "P-100|Feed pump|Pump", "V-10|Gate valve|Valve", "P-200|Cooling pump|Pump",
                                             "V-20|Check valve|Valve", "L-1|Main line|Pipe" })
            {
                ElredorDataRow row = parts.NewRow();
                for (int i = 0; i < names.Length; i++)
                    ((ElredorAlphaAttribute)row[names[i]]).SetValue(entry.Split('|')[i]);
                parts.Rows.Add(row);
            }

            ElredorIndexList list = new ElredorIndexList { Dock = DockStyle.Fill };
            for (int i = 0; i < names.Length; i++)
            {
                ElredorIndexListColumn column = new ElredorIndexListColumn { Width = 150 };
                column.Cells.Add(new ElredorIndexListCell(captions[i], names[i]) { IsSortByCandidate = true, IsGroupByCandidate = true });
                list.Columns.Add(column);
            }
            list.DataSource = new ElredorStandaloneBindingList(parts);
            // SortBy and GroupBy take column names from names. Grouped by KIND, the five rows fall
            // into three groups: Pump (P-100, P-200), Valve (V-10, V-20) and Pipe (L-1).
            list.SortBy = "PART_NO";
            list.GroupBy = "KIND";
            list.Group = true;

            ElredorRichTextBox note = new ElredorRichTextBox { Dock = DockStyle.Fill, ToolBarVisibility = ElredorRichTextBoxToolBarVisibility.Always };
            note.Text = "The feed pump P-100 runs on the main line. Check the feed pump before each start.";

            // A horizontal splitter stacks its panels, so the list in Panel1 sits above the note
            // in Panel2.
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(list);
            split.Panel2.Controls.Add(note);
            Form form = new Form { Text = "Index list and rich-text box", Width = 900, Height = 560 };
            form.Controls.Add(split);
            System.Windows.Forms.Application.Run(form);
        }
    }
}
