/*
 * A list-of-values picker control that lets a user choose rows returned by a server list method,
 * which it looks up by reflection on an activity handler. Set ListCommand as
 * "<INTERFACE>.<METHOD>" before calling Initialize, because Initialize records the handler,
 * explorer and condition row and then resolves that method. QueryServer, QuerySearch and FindMatch
 * pass the condition and ElredorQueryOptions to the method through QueryServerInternalInvoke,
 * which also moves skipRows forward so rows can be fetched in chunks of maxRows. The fetch links
 * request the next chunk or all remaining rows and pass them to FetchNextRows. OK calls SetResult,
 * and Deactivating stores a changed column configuration in the user profile.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Feature
{
	/// <summary>
	/// Derived pickers supply SetResult and FetchNextRows; the base class runs the queries and the
	/// paging.
	/// </summary>
	public class ElredorLOVProviderBase : ElredorLocalizedUserControl, IElredorLOVProviderService, IElredorLOVService, IElredorLOVService2
	{
		/// <summary>
		/// Rows from the last FindMatch query; FindMatch builds selectedRows from them.
		/// </summary>
		protected ElredorDataRowCollection rows;
		protected ElredorActivityHandlerBase activityHandler;
		protected ElredorDataColumn dataColumn;
		/// <summary>
		/// Condition row whose values filter the query and whose included columns set the result
		/// columns; Initialize dereferences it, so it must not be null.
		/// </summary>
		protected ElredorDataRow condition;
		/// <summary>
		/// Deep copy taken by SetCondition; the base class never reads it back.
		/// </summary>
		protected ElredorDataRow initialCondition;
		protected ElredorClientSearch clientSearch;
		protected IElredorExplorer explorer;
		protected ElredorCacheType caching;

		private bool multiSelect = true;
		private string activeFeature = "";
		private string activeLov = "";
		private string profileSection = "";
		private bool preserveColumnWidth = true;
		/// <summary>
		/// Session cache that maps a serialized condition to the row collection first returned for
		/// it; keys are case-sensitive, and only ClearCache empties it.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary cache = new System.Collections.Specialized.HybridDictionary(false);
		/// <summary>
		/// 2000000000 means no chunking: the fetch panel stays hidden and skipRows is never
		/// advanced.
		/// </summary>
		private int iMaxRows = 2000000000;

		/// <summary>
		/// Null when ListCommand matches no method on the handler, and then QueryServer returns
		/// null.
		/// </summary>
		protected System.Reflection.MethodInfo listMethod;

		protected ElredorDataRowCollection selectedRows = new ElredorDataTable().Rows;
		protected ElredorDataRowCollection allRows = new ElredorDataTable().Rows;

		/// <summary>
		/// -1 means no offset is saved; FindMatch and QuerySearch save skipRows here so the next
		/// Initialize can restore it once.
		/// </summary>
		protected int searchPreSkipRows = -1;
		/// <summary>
		/// Offset of the next chunk to request; QueryServerInternalInvoke adds maxrows to it after
		/// each chunked call.
		/// </summary>
		protected int skipRows;
        
		private ElredorButton elredorButtonOK;
		private ElredorButton elredorButtonCancel;
		protected System.Windows.Forms.Panel panel1;
		private string listCommand;
		/// <summary>
		/// Baseline for Deactivating, which saves only a configuration that differs from it.
		/// </summary>
		private string oldConfiguration;
		private ElredorPanel pnlFetchRows;
		private ElredorLinkLabel linkNext;
		private ElredorLinkLabel linkAll;
		/// <summary>
		/// -1 means not yet counted; GetTotalCount fills it, and a new search resets it.
		/// </summary>
		protected int totalCount = -1;
		
		// *******************************************************
		// Property ListCommand
		// *******************************************************
		public bool MultiSelect
		{
			get { return multiSelect; }
			set { multiSelect = value; }
		}

		public string ListCommand
		{
			get { return listCommand; }
			set { listCommand = value; }
		}

		public ElredorDataRowCollection SelectedRows
		{
			get { return this.selectedRows; }
		}

		protected bool OKButtonEnabled 
		{
			get {return elredorButtonOK.Enabled;}
			set {elredorButtonOK.Enabled = value;}
		}

		protected int maxRows
		{
			get { return iMaxRows; }
			// Any limit below the sentinel shows the fetch panel and puts the chunk size into the
			// link text; for example, 50 shows the panel with 50 in the text.
			set
			{
				iMaxRows = value;
				pnlFetchRows.Visible = (iMaxRows < 2000000000);
				if (pnlFetchRows.Visible)
				{
					linkNext.Text = string.Format(Properties.Resources.GetNextChunk, iMaxRows);
				}
			}
		}
		protected string DataSourceName
		{
			get { return activeFeature + "." + activeLov; }
		}
        
		public virtual string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}
        
		private string columnConfiguration;
		private string title = "";
		public string ColumnConfiguration
		{
			get { return columnConfiguration; }
			// Each assignment moves the previous value into oldConfiguration, so Deactivating
			// compares against the value before the last assignment only.
			set { this.oldConfiguration = this.columnConfiguration; this.columnConfiguration = value; }
		}

		/// <summary>
		/// Gets/Sets whether the width of columns should be preserved from the previous time the LOV was open.
		/// </summary>
		protected bool PreserveColumnWidth
		{
			get { return preserveColumnWidth; }
			// True is kept only when a column configuration exists. The field starts as true, so
			// width optimization stays off until this setter is called.
			set
			{
				if (value && ElredorString.HasValue(ColumnConfiguration))
				{
					preserveColumnWidth = value;
				}
				else
				{
					preserveColumnWidth = false;
				}
			}
		}

		public string ActiveLov
		{
			get { return activeLov; }
		}

		// *******************************************************
		// CONSTRUCTOR
		// *******************************************************
		public ElredorLOVProviderBase()
		{
			InitializeComponent();
			linkNext.Text = string.Format(Properties.Resources.GetNextChunk, iMaxRows);
			this.title = Properties.Resources.LOVContainerTitle;
		}

		/// <summary>
		/// ListCommand must be set and handler and condition must not be null, since GetListMethod
		/// and the condition calls below dereference them.
		/// </summary>
		public virtual void Initialize(Control invoker, IElredorExplorer explorer, ElredorActivityHandlerBase handler, ElredorDataColumn dataColumn, ElredorCacheType caching, ElredorDataRow condition)
		{
            this.columnConfiguration = "";
			if (invoker != null)
			{
				// onlyTip is true when the invoker sits on an explorer form of this same explorer.
				IElredorExplorerForm iex = invoker.TopLevelControl as IElredorExplorerForm;
				bool onlyTip = false;
				if (iex != null && iex.Explorer == explorer)
				{
					onlyTip = true;
				}
				if (onlyTip || (invoker.TopLevelControl != null))
				{
					ContainerControl form = explorer.NavigationNotification.ActiveFeature;
					// Inside a plain feature view the profile key uses the explorer's active
					// feature type; inside an ElredorDialog or ElredorForm it uses the top-level
					// control's own type.
					if (form != null && !(invoker.TopLevelControl is ElredorDialog) && !(invoker.TopLevelControl is ElredorForm) )
						this.activeFeature = form.GetType().FullName;
					else
						this.activeFeature = invoker.TopLevelControl.GetType().FullName;
					// An invoker named "txtCustomer" gets the LOV key "txtCustomerLOV" within the
					// feature's profile section.
					this.activeLov = invoker.Name + "LOV";
					this.profileSection = explorer.Application.Profile.GetFeatureSection(this.activeFeature, this.activeLov);
					this.columnConfiguration = (string) explorer.Application.Profile.GetValue(this.profileSection, "ColumnConfiguration", typeof(string), "");
				}
				ElredorReferenceBoxBase Ref1 = invoker as ElredorReferenceBoxBase;
				if (Ref1 != null)
				{
					// Reference boxes pass on their own row limit, and the maxRows setter shows or
					// hides the fetch panel.
					this.maxRows = Ref1.MaxRows;
				}
			}
			else
			{
				this.columnConfiguration = "";
			}
			this.oldConfiguration = this.columnConfiguration;
            
			this.activityHandler = handler;
			this.dataColumn = dataColumn;
			this.caching = caching;
			this.condition = condition;
			this.clientSearch = new ElredorClientSearch();
			this.clientSearch.Condition = condition.GetCondition();
			
			this.explorer = explorer;
			// Must follow the handler assignment, because GetListMethod searches the interfaces of
			// activityHandler's type.
			this.listMethod = GetListMethod();
            
			// Every column is first dropped from the result, and then only the DefaultLov and
			// primary key columns are added back, so the query returns just those.
			this.condition.ExcludeQueryResult();
			
			for (int i = 0; i < condition.Columns.Count; i++)
			{
					ElredorDataColumn column = condition.Columns[i];
				if (column.DefaultLov || condition.Columns.IsPrimaryKey (column))
				{
						condition[column.Name].IncludeQueryResult ();
				}
			}
			
			// Restores a paging offset that FindMatch or QuerySearch saved before this
			// re-initialization, then clears the flag so the offset is restored only once.
			if (searchPreSkipRows > -1)
			{
				this.skipRows = searchPreSkipRows;
				this.totalCount = -1;
				if (searchPreSkipRows < 2000000000)
				{
					RefreshFetchPanel(allRows);
				}

				searchPreSkipRows = -1;
			}
		}

		public virtual void SetCondition()
		{
			this.initialCondition = condition.Clone(true);
			this.clientSearch.Condition = condition.GetCondition();
		}
		
		public virtual void SetClientSearch(ElredorClientSearch clientSearch)
		{
			this.clientSearch = clientSearch;
		}

		/// <summary>
		/// Queries from the first chunk. Multi-select selects every returned row and single-select
		/// only the first; for example, 3 rows with MultiSelect false returns 1.
		/// </summary>
		public virtual int FindMatch(string matchPattern)
		{
			this.searchPreSkipRows = this.skipRows;
			this.skipRows = 0;
			totalCount = -1;
			selectedRows.Clear();
			rows = QueryServer(clientSearch);
			if (rows.Count > 0)
			{
				if (this.MultiSelect)
				{
					for (int i = 0; i < rows.Count; i++)
					{
						selectedRows.Add(rows[i]);
					}
				}
				else
				{
					selectedRows.Add(rows[0]);
				}
			}
			return selectedRows.Count;
		}

		public virtual void ClearCache()
		{
			this.cache.Clear();
		}

		public virtual bool ConditionDialog()
		{            
			return false;
		}

		/// <summary>
		/// Requires the control to be hosted on a form; Enter and Esc are bound to OK and Cancel,
		/// and paging starts again from offset 0.
		/// </summary>
		public virtual void Activating()
		{
			System.Windows.Forms.Form form = FindForm();
			form.AcceptButton = elredorButtonOK;
			form.CancelButton = elredorButtonCancel;
			this.searchPreSkipRows = -1;
			skipRows = 0;
			selectedRows.Clear();
		}

		public virtual void Deactivating()
		{
			// An empty configuration is never written; the section is looked up again from
			// activeFeature and activeLov.
			if (ElredorString.HasValue(columnConfiguration) && columnConfiguration != oldConfiguration)
			{
				this.profileSection = explorer.Application.Profile.GetFeatureSection(this.activeFeature, this.activeLov);
				explorer.Application.Profile.SetValue(this.profileSection, "ColumnConfiguration", columnConfiguration);
			}
		}

		/// <summary>
		/// Used to calculate the optimal column width.
		/// </summary>
		protected void OptimizeColumnWidth(ElredorListView elredorListView1)
		{
            // Widths kept from the stored configuration are left as they are.
            if (this.PreserveColumnWidth)
            {
                return;
            }

            int[] colWidth = new int[elredorListView1.Columns.Count];
            System.Drawing.SizeF size = System.Drawing.SizeF.Empty;
            int iItemWitdh = 0;

            // We don't want any LOV column to be wider than half the width of the LOV, for better readability
            using (System.Drawing.Graphics g = elredorListView1.CreateGraphics())
            {
                int maxWidth = elredorListView1.ClientRectangle.Width / 2;
                int thisWidth = 0;
                for (int i = 0; i < elredorListView1.Columns.Count; i++)
                {
                    // Header text sets the starting width; for example, a 40-pixel header gives
                    // 52, which is capped at 150 when the list is 300 pixels wide.
                    size = g.MeasureString(elredorListView1.Columns[i].Text, Font, 10000);      // Arbitrary 10000 cut-off value
                    // Add at least 6 pixels of margin for both header and content cells (12 altogether)
                    thisWidth = (int)System.Math.Ceiling(size.Width) + 12;
                    colWidth[i] = thisWidth < maxWidth ? thisWidth : maxWidth;
                }

                size = System.Drawing.SizeF.Empty;
                iItemWitdh = 0;

                // Iterate all items
                for (int itemsIdx = 0; itemsIdx < elredorListView1.Items.Count; itemsIdx++)
                {
                    // Iterate all subitems
                    for (int subItemsIdx = 0; subItemsIdx < elredorListView1.Items[itemsIdx].SubItems.Count; subItemsIdx++)
                    {
                        // Measure the subitem text
                        size = g.MeasureString(elredorListView1.Items[itemsIdx].SubItems[subItemsIdx].Text, Font, 10000);  // Arbitrary 10000 cut-off value
                        // Each cell can only widen its column; every item must have no more
                        // subitems than there are columns, because colWidth is indexed by subitem
                        // position.
                        iItemWitdh = (int)System.Math.Ceiling(size.Width) + 12; // Add at least 6 pixels of margin for both header and content cells, respectively (12 altogether)
                        if (iItemWitdh < maxWidth)
                        {
                            // Only update if iItemWitdh is a new max value
                            if (iItemWitdh > colWidth[subItemsIdx])
                            {
                                colWidth[subItemsIdx] = iItemWitdh;
                            }
                        }
                        else
                        {
                            // Content at or above the cap pins the column to half the list width.
                            colWidth[subItemsIdx] = maxWidth;
                        }
                    }
                }

                for (int i = 0; i < elredorListView1.Columns.Count; i++)
                {
                    // Only widths that differ are assigned, which avoids resizing columns that are
                    // already correct.
                    if (elredorListView1.Columns[i].Width != colWidth[i])
                    {
                        elredorListView1.Columns[i].Width = colWidth[i];
                    }
                }
            }
            

		}

		/// <summary>
		/// Called when OK is clicked; the base class does nothing.
		/// </summary>
		protected virtual void SetResult()
		{
		}

		/// <summary>
		/// Receives each extra chunk from the fetch links; the base class does nothing.
		/// </summary>
		protected virtual void FetchNextRows(ElredorDataRowCollection rows)
		{
		}

		/// <summary>
		/// Counts only once per search, because FindMatch, QuerySearch and Initialize reset
		/// totalCount to -1.
		/// </summary>
		protected int GetTotalCount()
		{
			if (this.totalCount == -1)
				totalCount = GetTotalCountInternal();
			return this.totalCount;
		}

		int GetTotalCountInternal()
		{
			// Works on a copy so the picker's own condition keeps its included columns.
			ElredorDataRow tempRow = this.condition.Clone(true);
			tempRow.ExcludeQueryResult();
			string primaryKeyColumnName;
			if (tempRow.Columns.PrimaryKey.Count > 0)
			{
				for (int cnt = 0; cnt < tempRow.Columns.PrimaryKey.Count; cnt++)
				{
					tempRow[tempRow.Columns.PrimaryKey[cnt].Name].IncludeQueryResult(ElredorAttributeStatus.QueryInclude);
				}
				primaryKeyColumnName = tempRow.Columns.PrimaryKey[0].Name;
			}
			else
			{
				// Without a primary key the first queryable column is used, or column 0 when none
				// is queryable.
				int colIdx = 0;
				for (int i = 0; i < tempRow.Columns.Count; i++)
				{
					if (tempRow.Columns[i].Queryable)
					{
						colIdx = i;
						break;
					}
				}
				primaryKeyColumnName = tempRow[colIdx].Name;
				tempRow[primaryKeyColumnName].IncludeQueryResult(ElredorAttributeStatus.QueryInclude);
			}
			
			ElredorQueryOptions queryOptions = new ElredorQueryOptions(2, 0);
			// Calls the list method with fixed options and reads the Count of the chosen attribute
			// after loading the first returned row into the copy.
			ElredorTypedDataTableBase rowCount = (ElredorTypedDataTableBase) listMethod.Invoke(activityHandler, new Object[] {tempRow, queryOptions});
			if (rowCount.Rows.Count > 0)
			{
				tempRow.LoadDataRow(rowCount.Rows[0]);
			}
			return tempRow[primaryKeyColumnName].Count;
			
		}
		
		/// <summary>
		/// Previously used to perform a search on the server.
		/// </summary>
		/// <remarks>
		/// The 'condition' parameter can (in most cases) be ignored the condition used to query the server is taken from dataColumn.ReferencedRow (set through initialize)
		/// </remarks>
		[Obsolete("Use ElredorDataRowCollection QueryServer(ElredorClientSearch clientSearch) instead") ]
		protected virtual ElredorDataRowCollection QueryServer(ElredorDataRow condition)
		{            
			ElredorDataRowCollection rows = null;

			if (listMethod != null)
			{
				string strCondition = condition.ToString();                
				// Writes the condition text to the console before querying.
				System.Console.WriteLine(strCondition);
				ElredorClientSearch clientSearch = new ElredorClientSearch();
				clientSearch.Condition = condition.GetCondition();

				// With Session caching, the first query for a condition text is stored, and later
				// calls return that same collection without calling the server.
				if (this.caching.Equals(ElredorCacheType.Session))
				{
					if (!cache.Contains(strCondition))
					{
						cache.Add(strCondition, QueryServerInternalInvoke(clientSearch,this.maxRows));
					}
					rows = (ElredorDataRowCollection) cache[strCondition];
				}
				else
				{
					rows = QueryServerInternalInvoke(clientSearch, this.maxRows);
				}
			}
			RefreshFetchPanel(rows);
			return rows;
		}

		/// <summary>
		/// Updated in servercalls, == QueryServerInternal but we now use the ElredorClientSearch object
		/// as param instead of the condition as xml string.
		/// </summary>
		protected virtual ElredorDataRowCollection QueryServer(ElredorClientSearch clientSearch)
		{
			ElredorDataRowCollection rows = null;

			if (listMethod != null)
			{
				// The cache key is the base64 serialization of the whole search, so two searches
				// share a cache entry only when they serialize identically.
				string strCondition = clientSearch.SerializeBase64();

				if (this.caching.Equals(ElredorCacheType.Session))
				{
					if (!cache.Contains(strCondition))
					{
						cache.Add(strCondition, QueryServerInternalInvoke(clientSearch,this.maxRows));
					}
					rows = (ElredorDataRowCollection) cache[strCondition];
				}
				else
				{
					rows = QueryServerInternalInvoke(clientSearch, this.maxRows);
				}
			}
			RefreshFetchPanel(rows);
			return rows;
		}


		/// <summary>
		/// Enables the fetch links only when the count is a nonzero multiple of maxRows; with
		/// maxRows 50, 100 rows enables them, while 73 or 0 disables them.
		/// </summary>
		protected void RefreshFetchPanel(ElredorDataRowCollection rows)
		{
			if (iMaxRows < 2000000000 && rows != null)
			{
				int remainder;
				Math.DivRem(rows.Count, maxRows, out remainder);
				pnlFetchRows.Enabled = (remainder == 0 && rows.Count > 0);
			}
		}

		protected virtual ElredorDataRowCollection QuerySearch(ElredorClientSearch clientSearch)
		{
			// Must reset these properties since they are used in QueryServerInternalInvoke
			// to determine if we are requesting the top ranking rows or some other chunk of rows
			this.searchPreSkipRows = this.skipRows;
			this.skipRows = 0;
			this.totalCount = -1;

			// Copies the search condition into the condition row before querying.
			this.condition.SetCondition(clientSearch.Condition);

			ElredorDataRowCollection rows = QueryServer(clientSearch);
			RefreshFetchPanel(rows);
			return rows;
		}

		/// <summary>
		/// Updated in servercalls.
		/// This method is called from QueryServer(ElredorDataRow condition) and 
		/// ElredorDataRowCollection QueryServer(ElredorClientSearch clientSearch). 
		/// Builds ElredorQueryOptions object and calls the LOV methodincluding
		/// the condition and sort columns and returns all the rows maintaining the
		/// order in which the sort columns are in ElredorDataRowCollection.
		/// </summary>
		private ElredorDataRowCollection QueryServerInternalInvoke(ElredorClientSearch clientSearch, int maxrows)
		{
			ElredorQueryOptions opts = null;
			// Stored so the fetch links repeat the same search for later chunks.
			this.clientSearch = clientSearch;

			if (clientSearch != null && clientSearch.SortColumns != null)
			{
				List<ElredorAttribute> list = new List<ElredorAttribute>();
			    foreach (ElredorSortingColumn fsc in clientSearch.SortColumns)
                {
                    // Each sort column is sent as a text attribute with the column's name, marked
                    // descending when requested.
                    ElredorDataColumn dataColumn = new ElredorDataColumn(fsc.ColumnName, ElredorAttributeType.Text);
                    ElredorAttribute attr = dataColumn.NewAttribute(null);
                    if (fsc.Descending)
                    {
                        attr = attr.Descending();
                    }
                    list.Add(attr);
                }
				opts = new ElredorQueryOptions(maxrows, skipRows, list.ToArray());                
			}
			if (opts == null)
			{
                opts = new ElredorQueryOptions(maxrows, skipRows);
			}
            if (clientSearch != null)
            {
                // Context substitution variables are replaced in the search condition before it is
                // written into the condition row sent to the server.
                this.condition.SetCondition( IElredorApplication.ElredorApplication.ContextSubstitutionVariables.ReplaceCondition(clientSearch.Condition) );
            }
            ElredorTypedDataTableBase rowsTypedDataTable = (ElredorTypedDataTableBase)listMethod.Invoke(activityHandler, new object[] { this.condition, opts });
            // Moves the offset forward only while chunking is on and either a later chunk was
            // requested or the first chunk came back full; with maxrows 50, 50 rows at offset 0
            // give 50, then 20 rows give 100.
            if (this.maxRows < 2000000000 && (skipRows != 0 || rowsTypedDataTable.Rows.Count == maxrows))
            {
                skipRows += maxrows;
            }

            return rowsTypedDataTable.Rows;
		}

		private System.Reflection.MethodInfo GetListMethod()
		{
			// "IOrders.ListOrders" splits into interface "IOrders" and method "ListOrders"; a name
			// with more dots, such as a namespace-qualified interface, fails the length check.
			string[] arrInvoke = ListCommand.Trim().Split(new char[] { '.' });
			if (arrInvoke.Length != 2)
			{
				throw new ElredorSystemException("ListCommand property has invalid format. The correct format is <INTERFACE>.<METHOD>");
			}
			if (ElredorString.IsEmpty(arrInvoke[0]))
			{
				throw new ElredorSystemException("Missing interface name in ListCommand property. The correct format is <INTERFACE>.<METHOD>");
			}
			if (ElredorString.IsEmpty(arrInvoke[1]))
			{
				throw new ElredorSystemException("Missing method name in ListCommand property. The correct format is <INTERFACE>.<METHOD>");
			}
			// The interface name is matched case-insensitively; the method must have two
			// parameters, the first a subclass of ElredorDataRow. Returns null when nothing matches,
			// which makes QueryServer return null.
			Type t = activityHandler.GetType().GetInterface(arrInvoke[0], true);
			if (t != null)
			{
				MethodInfo[] mis = t.GetMethods();
				for (int i = 0; i < mis.Length; i++)
				{
					if (mis[i].Name == arrInvoke[1])
					{
						ParameterInfo[] parameters = mis[i].GetParameters();
						if (parameters.Length == 2 && (parameters[0].ParameterType.IsSubclassOf(typeof(ElredorDataRow))))
						{
							return mis[i];
						}
					}
				}
			}
			return null;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Runs as the Click handler of the button whose DialogResult is OK.
		/// </summary>
		private void elredorButtonOK_Click(object sender, EventArgs e)
		{
			SetResult();
		}

		/// <summary>
		/// Texts and layout come from the resource file; panel1 holds the OK and Cancel buttons and
		/// the fetch panel, whose links are wired to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorLOVProviderBase));
            this.elredorButtonCancel = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.elredorButtonOK = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFetchRows = new Weltador.Elredor.Windows.Forms.ElredorPanel();
            this.linkAll = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
            this.linkNext = new Weltador.Elredor.Windows.Forms.ElredorLinkLabel();
            this.panel1.SuspendLayout();
            this.pnlFetchRows.SuspendLayout();
            this.SuspendLayout();
            // 
            // elredorButtonCancel
            // 
            resources.ApplyResources(this.elredorButtonCancel, "elredorButtonCancel");
            this.elredorButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elredorButtonCancel.Name = "elredorButtonCancel";
            // 
            // elredorButtonOK
            // 
            resources.ApplyResources(this.elredorButtonOK, "elredorButtonOK");
            this.elredorButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.elredorButtonOK.Name = "elredorButtonOK";
            this.elredorButtonOK.Click += new System.EventHandler(this.elredorButtonOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFetchRows);
            this.panel1.Controls.Add(this.elredorButtonOK);
            this.panel1.Controls.Add(this.elredorButtonCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pnlFetchRows
            // 
            resources.ApplyResources(this.pnlFetchRows, "pnlFetchRows");
            this.pnlFetchRows.Controls.Add(this.linkAll);
            this.pnlFetchRows.Controls.Add(this.linkNext);
            this.pnlFetchRows.Name = "pnlFetchRows";
            // 
            // linkAll
            // 
            this.linkAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.linkAll, "linkAll");
            this.linkAll.Name = "linkAll";
            this.linkAll.Url = "";
            this.linkAll.TabStop = true;
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // linkNext
            // 
            this.linkNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.linkNext, "linkNext");
            this.linkNext.Name = "linkNext";
            this.linkNext.Url = "";
            this.linkNext.TabStop = true;
            this.linkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNext_LinkClicked);
            // 
            // ElredorLOVProviderBase
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(540, 354);
            this.Name = "ElredorLOVProviderBase";
            this.panel1.ResumeLayout(false);
            this.pnlFetchRows.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void linkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			
			System.Windows.Forms.Cursor cursor = Cursor;
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// Goes directly to the invoke method, so chunks after the first are never cached; the
			// next chunk starts at the current skipRows.
			ElredorDataRowCollection fetchedRows = QueryServerInternalInvoke(clientSearch, maxRows);
			if (fetchedRows != null)
			{
				// A short chunk disables the panel, which tells the user that no more rows remain.
				RefreshFetchPanel(fetchedRows);
				if (fetchedRows.Count > 0)
				{
					FetchNextRows(fetchedRows);
				}
			}
			Cursor = cursor;
		}

		private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.Cursor cursor = Cursor;
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// Asks for everything from the current offset with the no-limit size; the panel is
			// then disabled, since nothing can remain.
			ElredorDataRowCollection fetchedRows = QueryServerInternalInvoke(clientSearch, 2000000000);
			pnlFetchRows.Enabled = false;
			if (fetchedRows != null && fetchedRows.Count > 0)
			{
				FetchNextRows(fetchedRows);
			}
			Cursor = cursor;

		}
	}
}
