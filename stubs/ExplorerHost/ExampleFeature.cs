// One short example page for the Explorer stand-in (the code base's own pages need more than the
// framework): it runs a PL/SQL select in the background when populated and walks the rows through a
// data-table cursor, showing them in a grid.
using System;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Feature;

namespace Weltador.Stubs.ExplorerHost
{
    public class ExampleFeature : ElredorFeatureBase
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly ExampleCursor rows = new ExampleCursor();
        private readonly ElredorQueuedBackgroundWorker worker;

        public ExampleFeature()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            Controls.Add(grid);
            worker = new ElredorQueuedBackgroundWorker(this, 1);
            SelectStatement = "SELECT name FROM person";
        }

        /// <summary>
        /// The select the page runs when it is populated.
        /// </summary>
        public string SelectStatement { get; set; }

        /// <summary>
        /// The cursor over the rows of the last query.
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

        public override void FeaturePopulate()
        {
            base.FeaturePopulate();
            worker.InvokeSQLSelectCommand(SelectStatement, delegate(ElredorDataTable table)
            {
                ElredorStandaloneBindingList list = new ElredorStandaloneBindingList(table);
                rows.BindingList = list;
                rows.SetBindingContext(BindingContext);
                grid.DataSource = list;
                EventHandler handler = RowsQueried;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                worker.Dispose();
            base.Dispose(disposing);
        }
    }

    public class ExampleCursor : ElredorDataTableCursorBase
    {
        public ElredorDataRow Current
        {
            get { return (ElredorDataRow)CurrencyManager.Current; }
        }
    }
}
