// Stand-in for the Explorer client program's search (013's IElredorSearchExploreManager and
// IElredorSearchExploreSource), which a data page's Find command opens: a plain dialog with one box
// per text column of the page's entity; the values typed give an equality condition per column (all
// of them ANDed). Members no page here calls are not offered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Stubs.ExplorerHost
{
    public sealed class HostSearchExplore : IElredorSearchExploreManager
    {
        private readonly Dictionary<string, IElredorSearchExploreSource> sources = new Dictionary<string, IElredorSearchExploreSource>(StringComparer.OrdinalIgnoreCase);

        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        public void RegisterSearchExploreSource(string sourceName, IElredorSearchExploreSource source) { sources[sourceName] = source; }
        public void UnregisterSearchExploreSource(string sourceName) { sources.Remove(sourceName); }
        public IElredorSearchExploreSource FindSource(string sourceName)
        {
            IElredorSearchExploreSource source;
            return sources.TryGetValue(sourceName, out source) ? source : null;
        }
        public IElredorSearchExploreSource CreateStandardSearchExploreSource(ElredorDataRow row) { return new HostSearchSource(row.Columns); }
        public IEnumerable<IElredorSearchExploreSource> GetSearchSources() { return sources.Values; }

        /// <summary>
        /// Asks for the values to search for; OK gives the search (all rows when nothing was typed),
        /// Cancel none.
        /// </summary>
        public DialogResult ShowSearchDialog(ElredorSearchDialogSettings settings, ref ElredorClientSearch clientSearch)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = "Find " + settings.SearchExplorerSource.SearchSourceDisplayName;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.ClientSize = new Size(320, 0);
                List<KeyValuePair<ElredorDataColumn, TextBox>> boxes = new List<KeyValuePair<ElredorDataColumn, TextBox>>();
                int y = 12;
                foreach (ElredorDataColumn column in settings.SearchExplorerSource.SearchExploreType)
                {
                    if (column.Type != ElredorAttributeType.Text && column.Type != ElredorAttributeType.Alpha)
                        continue;
                    dialog.Controls.Add(new Label { Text = column.DisplayName, Location = new Point(12, y + 3), Size = new Size(90, 20) });
                    TextBox box = new TextBox { Name = column.Name, Location = new Point(108, y), Size = new Size(200, 20) };
                    dialog.Controls.Add(box);
                    boxes.Add(new KeyValuePair<ElredorDataColumn, TextBox>(column, box));
                    y += 30;
                }
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, y + 6), Size = new Size(75, 25) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, y + 6), Size = new Size(75, 25) };
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.ClientSize = new Size(320, y + 43);
                DialogResult result = dialog.ShowDialog(settings.Explorer == null ? null : settings.Explorer.ExplorerForm);
                if (result != DialogResult.OK)
                {
                    clientSearch = null;
                    return result;
                }
                ElredorCondition condition = null;
                foreach (KeyValuePair<ElredorDataColumn, TextBox> box in boxes)
                    if (box.Value.Text.Length > 0)
                    {
                        ElredorCondition equal = new ElredorSimpleCondition(box.Key, ElredorConditionOperatorType.Equal, box.Value.Text);
                        condition = condition == null ? equal : condition.And(equal);
                    }
                if (clientSearch == null)
                    clientSearch = new ElredorClientSearch();
                clientSearch.Condition = condition;
                return result;
            }
        }

        public IElredorSearchExploreSource CreateApplicationFormsSearchExploreSource(ElredorDataRow row) { throw NotInStandIn("CreateApplicationFormsSearchExploreSource"); }
        public void RegisterCustomExploreUIProvider(string entity, IElredorExploreUIProvider customUIProvider) { throw NotInStandIn("RegisterCustomExploreUIProvider"); }
        public IDictionary ExploreUIProviders { get { throw NotInStandIn("ExploreUIProviders"); } }
        public DialogResult ShowSearchDialog(ElredorSearchDialogSettings settings, ref ElredorClientSearch clientSearch, out ElredorSearchInfo searchInfo, Form owner = null) { throw NotInStandIn("ShowSearchDialog(searchInfo)"); }
        public IElredorSearchFieldPanel GetSearchFieldPanel(IElredorExplorer explorer) { throw NotInStandIn("GetSearchFieldPanel"); }
        public IEnumerable<IElredorSearchExploreSource> GetSelectedSearchSources() { throw NotInStandIn("GetSelectedSearchSources"); }
        public void ShowResult(IElredorExplorer explorer, bool newWindow, IElredorSearchExploreSource source, ElredorDataRow condition, string appSearch) { throw NotInStandIn("ShowResult"); }
        public void ShowResult(IElredorExplorer explorer, bool newWindow, IElredorSearchExploreSource source, ElredorClientSearch clientCondition) { throw NotInStandIn("ShowResult"); }
    }

    /// <summary>
    /// A search source over one entity's columns; its results are shown on the page that searched.
    /// </summary>
    public sealed class HostSearchSource : IElredorSearchExploreSource
    {
        private readonly ElredorDataColumnCollection type;

        public HostSearchSource(ElredorDataColumnCollection type)
        {
            this.type = type;
        }

        public ElredorDataColumnCollection SearchExploreType { get { return type; } }
        public string SearchSourceDisplayName { get { return type.Entity; } }
        public string SearchResultFeatureUrl { get { return null; } }
        public string ExploreResultFeatureUrl { get { return null; } }
        public string[] DefaultSearchColumns { get; set; }
        public IElredorSearchFieldFactory SearchFieldFactory { get; set; }
        public ElredorActivityContext Context { get; set; }
        public bool EnableGroupSum { get; set; }
        public ElredorSearchExploreMetaDictionary MetaDictionary { get { throw new NotSupportedException("MetaDictionary is not offered by the Explorer stand-in."); } }
        public ElredorSearchExploreCategoryCollection ExploreCategories { get { throw new NotSupportedException("ExploreCategories is not offered by the Explorer stand-in."); } }
    }
}
