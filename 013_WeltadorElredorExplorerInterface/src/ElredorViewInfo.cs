/*
 * Describes a database view and loads its columns lazily through two static loader delegates. The
 * first Columns access runs LoadColumns, which fills a name-keyed dictionary, rebuilds References
 * from parent-key columns, raises ColumnsLoaded and then attaches function entries from
 * DataItemsLoader to their columns. InvalidateColumns makes the next access reload. A failed load
 * clears the cache and rethrows, so a later access tries again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weltador.Elredor.Explorer.Interfaces
{
    [Serializable]
    public class ElredorViewInfo
    {
        /// <summary>
        /// Keyed by column name, so a later column with an existing name replaces the earlier one.
        /// Like the other caches and the load state, it is not serialized.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, ElredorColumnInfo> _columns;

        [NonSerialized]
        private List<ElredorLuReferenceInfo> _references;

        /// <summary>
        /// Must be assigned before any column access. It receives the view and returns its columns.
        /// </summary>
        [NonSerialized]
        internal static Func<ElredorViewInfo, IEnumerable<ElredorColumnInfo>> ColumnLoader;

        /// <summary>
        /// Called with the view Name. Each returned key is either a column name or a dotted
        /// function name that belongs to the last column named.
        /// </summary>
        [NonSerialized]
        internal static Func<string, IList<KeyValuePair<string, string>>> DataItemsLoader;
              
        [NonSerialized]
        private LoadState _loadColumnState;


        public ElredorViewInfo() { }

        public ElredorViewInfo(string name, string nameDatabase, string prompt, string viewType, string lu, string module, string package)
        {
            Name = name;
            NameDatabase = nameDatabase;
            Prompt = prompt;
            ViewType = viewType;
            Lu = lu;
            Module = module;
            Package = package;
        }

        /// <summary>
        /// Only the constructor sets these, except NameDatabase and EntityWithState.
        /// </summary>
        public string Lu { get; private set; }

        public string Name { get; private set; }

        public string NameDatabase { get; set; }

        public string Prompt { get; private set; }

        public string ViewType { get; private set; }

        public string Module { get; private set; }

        public string Package { get; private set; }

        public bool EntityWithState { get; set; }

        public IList<ElredorColumnInfo> Columns
        {
            get
            {
                LoadColumns();
                // Returns a fresh list on each call, so adding to it does not change the view's
                // columns.
                return _columns.Values.ToList();
            }
        }

        public IList<ElredorLuReferenceInfo> References
        {
            get
            {
                if (_references == null)
                    _references = new List<ElredorLuReferenceInfo>();
                return _references;
            }
        }

        public bool IsBaseView
        {
            get
            {
                // Exact, case-sensitive match.
                return ViewType == "Base";
            }
        }

        public LoadState LoadColumnsState
        {
            get { return _loadColumnState; }
        }

        [field: NonSerialized]
        public event EventHandler ColumnsLoaded;

        protected virtual void OnColumnsLoaded()
        {
            EventHandler handler = ColumnsLoaded;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Leaves References as they are. The next Columns access reloads the columns and rebuilds
        /// the references.
        /// </summary>
        public void InvalidateColumns()
        {
            _loadColumnState = LoadState.NotLoaded;
            if (_columns != null)
                _columns.Clear();
        }

        public void LoadColumns()
        {
            if (_loadColumnState == LoadState.Loaded)
                return;
            try
            {
                // The state is set to Loaded before loading because RefreshReferences and
                // GetColumn read Columns, which calls back into this method. The early return
                // stops that from recursing.
                _loadColumnState = LoadState.Loaded;
                if (_columns == null)
                    _columns = new Dictionary<string, ElredorColumnInfo>();
                foreach (var c in ColumnLoader.Invoke(this))
                {
                    if (_columns.ContainsKey(c.Name))
                        _columns[c.Name] = c;
                    else
                        _columns.Add(c.Name, c);
                }
                RefreshReferences();
                // Raised before the function entries below are attached, so handlers see the
                // columns without them.
                OnColumnsLoaded();

                ElredorColumnInfo parent = null;
                var items = DataItemsLoader(Name);
                foreach (var item in items)
                {
                    var method = item.Key;
                    // Example: the key "CUSTOMER_API.Get_Name(x)" takes the text after the first
                    // dot, "Get_Name(x)", then the part before "(", giving "Get_Name". Names that
                    // are "--" or end in "_" are skipped.
                    if (method.Contains('.'))
                    {
                        if (parent != null)
                        {
                            var text = method.Split('.')[1];

                            //trim any presentation parameters
                            var name = text.Split('(')[0];
                            if (name != "--" && !name.EndsWith("_"))
                            {
                                var func = new ElredorColumnInfo(parent, method, "TEXT", name);
                                parent.Functions.Add(func);
                            }
                        }
                    }
                    else
                    {
                        // A key with no dot picks the parent for the dotted keys that follow it.
                        // If no column matches, parent becomes null and those keys are dropped
                        // until the next match.
                        parent = GetColumn(method);
                    }

                    if (parent != null)
                    {
                        parent.SortFunctions();
                    }
                }
            }
            catch (Exception)
            {
                // Clearing the cache and leaving the state not Loaded lets the next access retry.
                _loadColumnState = LoadState.Failed;
                _columns = null;
                throw;
            }
        }

        public ElredorColumnInfo GetColumn(string name)
        {
            ElredorColumnInfo result = Columns.FirstOrDefault(a => a.Name == name);
            // Fallback for names that contain "_API." in any letter case. It searches the function
            // entries of each column.
            if (result == null && name.ToUpperInvariant().Contains("_API."))
            {
                foreach (var c in Columns)
                {
                    foreach (var f in c.Functions)
                    {
                        if (f != null && f.Name == name)
                            return f;
                    }
                }
            }
            return result;
        }

        public ElredorColumnInfo[] GetKeys()
        {
            // Columns flagged P or K, ordered by Ordinal.
            var ei = Columns.Where(col => (col.TypeFlag == "P" || col.TypeFlag == "K")).OrderBy(col=>col.Ordinal);
            return ei.ToArray();
        }

        public ElredorLuReferenceInfo GetReference(string viewName)
        {
            return References.FirstOrDefault(r => r.View != null && r.View.Name == viewName);
        }

        internal void RefreshReferences()
        {
            References.Clear();
            foreach (var c in Columns)
            {
                if (c.IsParentKey && !string.IsNullOrEmpty(c.Reference))
                    References.Add(new ElredorLuReferenceInfo(c));
            }
        }
        public override bool Equals(object obj)
        {
            // Views compare by Name only. Other objects fall back to reference equality.
            if (obj is ElredorViewInfo)
                return ((ElredorViewInfo)obj).Name == Name;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
