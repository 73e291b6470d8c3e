// One short example data page for the Explorer stand-in (the code base's own pages need more than the
// framework): a list of persons over the application server's activity interface ExamplePersons,
// whose rows the stand-in server keeps. 025's record commands run on it from the host's File menu and
// page toolbar: New adds a row, the grid edits it, Save sends the changed rows (ExamplePersons.Save),
// Delete marks the current row removed, Find asks for a name and queries (ExamplePersons.Query).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;
using Weltador.Elredor.Windows.Forms.DataGrid;

namespace Weltador.Stubs.ExplorerHost
{
    public class ExampleFeature : ElredorDocumentCollectionFeatureBase
    {
        private readonly ElredorDataGrid grid = new ElredorDataGrid();
        private readonly ExampleCursor rows = new ExampleCursor();
        private readonly ElredorDataSet dataSet = new ElredorDataSet();
        private readonly IContainer components = new Container();
        private readonly ElredorMasterBindingList list;

        public ExampleFeature()
        {
            // Built as a framework page's designer builds it: the binding list in the page's container, with the page
            // as its ContainerControl before EndInit (so that it follows the current row the grid sets), and the grid
            // given its columns and initialized (its EndInit loads its row icons and records the columns as the
            // layout Reset default brings back).
            list = new ElredorMasterBindingList(components);
            ((ISupportInitialize)list).BeginInit();
            ((ISupportInitialize)grid).BeginInit();
            Name = "ExampleFeature";
            grid.Dock = DockStyle.Fill;
            ElredorDataGridColumn name = new ElredorDataGridColumn();
            name.AttributeName = "NAME";
            name.Key = "Name";
            ElredorDataGridColumn city = new ElredorDataGridColumn();
            city.AttributeName = "CITY";
            city.Key = "City";
            grid.DataModel.Columns.AddRange(new ElredorDataGridColumn[] { name, city });
            grid.DataModel.DisplayingFields = "0,1";
            Controls.Add(grid);
            dataSet.Tables.Add(ExamplePerson.Schema.CreateTable());
            ElredorActivityDataAdapter adapter = new ElredorActivityDataAdapter();
            adapter.ActivityHandler = new ExamplePersonsHandler();
            adapter.DataSet = dataSet;
            adapter.SelectCommand = "IExamplePersons.Query";
            adapter.SaveCommand = "IExamplePersons.Save";
            MainDataAdapter = adapter;
            list.ContainerControl = this;
            list.DataSet = dataSet;
            ((ISupportInitialize)list).EndInit();
            ((ISupportInitialize)grid).EndInit();
            rows.BindingList = list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cursor over the page's rows.
        /// </summary>
        public ExampleCursor Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// Raised on the page's thread when the rows of a query have arrived.
        /// </summary>
        public event EventHandler RowsQueried;

        public override string Title
        {
            get { return "Example"; }
        }

        public override void FeatureLoaded()
        {
            MainDataAdapter.ActivityHandler.ActivityContext = ActivityContext;
            base.FeatureLoaded();
            MainBindingList = list;
            grid.DataSource = list;
        }

        /// <summary>
        /// The saved changes are accepted: removed rows leave the table, the others become unchanged.
        /// </summary>
        protected override void HandleResultAfterSave()
        {
            base.HandleResultAfterSave();
            dataSet.Tables[0].ClearDirty();
        }

        protected override void AfterSearch(ElredorDataRow row, ElredorQueryOptions options)
        {
            base.AfterSearch(row, options);
            EventHandler handler = RowsQueried;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds an empty row; the grid moves to it, opens its editor and makes it the current one.
        /// </summary>
        public override void New()
        {
            base.New();
            ElredorDataTable table = dataSet.Tables[0];
            table.Rows.Add(table.NewRow());
        }

        /// <summary>
        /// Marks the current row removed; Save sends the removal.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            if (rows.Count > 0)
                dataSet.Tables[0].Rows.Remove(rows.Current);
        }
    }

    public class ExampleCursor : ElredorDataTableCursorBase
    {
        public ElredorDataRow Current
        {
            get { return (ElredorDataRow)CurrencyManager.Current; }
        }
    }

    /// <summary>
    /// A row of the example page: a person's name and city.
    /// </summary>
    public class ExamplePerson : ElredorTypedDataRowBase
    {
        private static ElredorDataColumnCollection schema;

        public ExamplePerson() : base(Schema)
        {
        }

        public static ElredorDataColumnCollection Schema
        {
            get
            {
                if (schema == null)
                {
                    schema = new ElredorDataColumnCollection("ExamplePersons", "ExamplePerson", "ExamplePerson");
                    schema.ObjectType = typeof(ExamplePerson);
                    schema.Add("NAME", ElredorAttributeType.Text, "ExamplePerson.Name");
                    schema.Add("CITY", ElredorAttributeType.Text, "ExamplePerson.City");
                }
                return schema;
            }
        }
    }

    /// <summary>
    /// The server interface the example page's adapter calls: a query (the condition's values select
    /// the rows) and a save of one changed row.
    /// </summary>
    public interface IExamplePersons
    {
        void Query(ElredorDataRow condition, ElredorQueryOptions options, ElredorDataTable destination);
        void Save(ElredorDataRow row);
    }

    public sealed class ExamplePersonsHandler : ElredorActivityHandlerBase, IExamplePersons
    {
        public void Query(ElredorDataRow condition, ElredorQueryOptions options, ElredorDataTable destination)
        {
            new ElredorActivityCommand(ActivityContext, "ExamplePersons.Query").ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
        }

        public void Save(ElredorDataRow row)
        {
            new ElredorActivityCommand(ActivityContext, "ExamplePersons.Save").ExecuteNonQuery(row);
        }
    }
}
