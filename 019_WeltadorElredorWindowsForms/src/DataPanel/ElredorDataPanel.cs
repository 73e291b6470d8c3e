/*
 * Presents the panel to binding consumers through IListSource, handing out the shared data source
 * wrapper instead of the bound list. Construction clears the list references and builds the
 * sub-panels, and the other partial parts handle wiring and behaviour.
 */
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataPanel
{
    /// <summary>
    /// UserControl suitable for displaying data and manipulate with it (edit, add, delete).
    /// Can be used between two data sources to show parent/child context or within one source.
    /// </summary>
    [DefaultProperty("DataSource")]
    internal partial class ElredorDataPanel : System.Windows.Forms.Panel, IListSource
    {
        private ElredorBindingListBase dataSource;
        private ElredorBindingListBase parentDataSource;
        private bool eventWiringInProgress;
        private bool dataSourceChanged;
        private ElredorDataNavigationControl navigationPanel;
        private ElredorDataActionsControl actionsPanel;
        private bool showAddButton;
        private bool showDeleteButton;
        private bool showEditButton;
        private bool showNavigationPanel;
        private bool showActionsPanel;

        /// <summary>
        /// A single wrapper lives for the panel's lifetime; setup and parent moves re-point it with
        /// Initialize rather than replacing it.
        /// </summary>
        private ElredorDataSourceWrapper dataSourceWrapper = new ElredorDataSourceWrapper();
        /// <summary>
        /// Starts true, meaning no uncommitted added row exists.
        /// </summary>
        private bool finishedAddNew = true;
      
        public ElredorDataPanel() : base()
        {
            // Initialization of fields
            dataSource = null;
            parentDataSource = null;

            // This creates the navigation and actions panels, which the Show* property setters and
            // the panel helpers use.
            InitializeComponent();
        }

        #region IListSource Members
        #region ElredorDataPanel methods

        bool IListSource.ContainsListCollection
        {
            // The wrapper is a single list of items, not a list of lists.
            get { return false; }
        }

        IList IListSource.GetList()
        {
            // The same wrapper is returned before and after initialisation.
            return dataSourceWrapper;   
        }
        #endregion
        #endregion
    }
}
