using System;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Data.DeferredPopulate;


namespace Weltador.Elredor.Data
{
   //<Interface:ClassDocumentation>
   //<Purpose>
   ///  Instance that is used to retrieve related ElredorBindingListRows from the related record when the specified property changes.
   /// </Purpose>
   //<Usage>
   /// <para>
   /// The collection is passed to controls for binding. You can call PropertyChanged event to retrieve the ElredorBindingListBase
   /// for the record complex property and use it to populate the control.
   /// </para>
   //<Codeblock>
   // public void EmployeeTable_PropertyChanged(object sender, ElredorColumnChangedEventArgs e)
   // {
   //    //Check the RelationName
   //    if (EmployeeTable.Current.Attributes != null && e.PropertyDescriptor.Index == Table3.AllColumns[Familys].Index)
   //    {
   //       MyList = new ElredorBindingListBase((ElredorDataTable)((ElredorBindingListRow)e.DataRow.cells(e.PropertyDescriptor.Index])<Parent,(ElredorBindingListRow)e.DataRow.cells(e.PropertyDescriptor.Index]>);

   //       DataGrid2.DataSource = MyList;
   //       DataGrid2.Visible = false;
   //    }
   // }
   //</Codeblock>
   //</Usage>
   //</Interface:ClassDocumentation>
   /// <summary>
   /// Instance that is used to retrieve related ElredorBindingListRows from 
   /// the related record identified by <see cref="ElredorDetailBindingList.MasterBindingList"/> and <see cref="ElredorDetailBindingList.DetailAttributeName"/>.
   /// </summary>  
   [Designer("Weltador.Elredor.Data.Design.ElredorBindingListDesigner, Weltador.Elredor.Data.Design")]
   public class ElredorDetailBindingList : ElredorBindingListBase
   {
      #region FIELDS

      protected ElredorDeferredPopulateRequestMonitor deferredPopulateRequestMonitor;
      private bool deferred = false;
      private ElredorDataTable table;
      private ElredorBindingListBase masterBindingList;
      private string detailAttributeName;

      #endregion

      #region CONSTRUCTOR/DISPOSE

      /// <summary>
      /// Creates a new ElredorDetailBindingList
      /// </summary>
      public ElredorDetailBindingList()
      {
      }
      /// <summary>
      /// Creates a new ElredorDetailBindingList in the specified container
      /// </summary>
      public ElredorDetailBindingList(IContainer container)
         : this()
      {
         if (container == null)
         {
            throw new ArgumentNullException("container");
         }
         container.Add(this);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (masterBindingList != null)
            {
               // Handlers are removed before the master reference is dropped, so a master that
               // lives on does not keep calling into a disposed detail.
               masterBindingList.PositionChanged -= new EventHandler(masterBindingList_PositionChanged);
               masterBindingList.ColumnChanged -= new ElredorColumnChangedEventHandler(masterBindingList_ColumnChanged);
               // Disconnect from the master view
               masterBindingList.RowChanged -= new ListChangedEventHandler(masterBindingList_RowChanged);
               masterBindingList.RefreshDetails -= new EventHandler(masterBindingList_RefreshDetails);
               masterBindingList = null;
            }

            if (deferredPopulateRequestMonitor != null)
               deferredPopulateRequestMonitor.OnDeferredPopulate -= new EventHandler(DeferredPopulateRequestMonitorChanged);

            // Detaching the table here runs before the base dispose, which also clears it.
            if (EventDispatcher != null)
               // Disconnect from table
               EventDispatcher.Table = null;

            table = null;
         }
         base.Dispose(disposing);
      }
      #endregion

      #region PROPERTIES
      /// <summary>
      /// Binding list that holds a reference to a record containing detail tables
      /// </summary>
      [Description("Master binding list that together with DetailAttributeName specifies this detail binding list")]
      [DefaultValue(null)]
      public ElredorBindingListBase MasterBindingList
      {
         get
         {
            return masterBindingList;
         }
         set
         {
            UnwireMasterEvents();
            masterBindingList = value;
            // Assigning a master wires its events at once through EndInit. The previous master's
            // handlers are removed first, and assigning null throws.
            EndInit();
         }
      }

      /// <summary>
      /// Attribute name of detail table in the record
      /// </summary>
      [Description("Attribute name that together with MasterBindingList specifies this detail binding list")]
      public string DetailAttributeName
      {
         get
         {
            return detailAttributeName;
         }
         set
         {
            detailAttributeName = value;
         }
      }

      /// <summary>
      /// Specifies whether the populate is deferred or not
      /// </summary>
      [Description("Specifies whether the populate is deferred or not")]
      public bool Deferred
      {
         get
         {
            return deferred;
         }
         set
         {
            // Turning deferral off populates the detail at once. Turning it on leaves the current
            // data in place.
            if (value == false && deferred == true)
            {
               deferred = value;
               RefreshDetail();
               return;
            }
            deferred = value;
         }
      }

      /// <summary>
      /// Gets or sets the deferredPopulateRequestMonitor that is used to determine
      /// and retrieve data
      /// </summary>
      [Browsable(false)]
      public ElredorDeferredPopulateRequestMonitor DeferredPopulateRequestMonitor
      {
         get
         {
            return deferredPopulateRequestMonitor;
         }
         set
         {
            // A null value is ignored, and the previous monitor's handler is never removed.
            if (value != null)
            {
               deferredPopulateRequestMonitor = value;
               deferredPopulateRequestMonitor.OnDeferredPopulate += new EventHandler(DeferredPopulateRequestMonitorChanged);
            }
         }
      }
      #endregion

      #region EVENT HANDLERS
      #region WireMasterEvents()
      private void WireMasterEvents()
      {
         UnwireMasterEvents();
         if (masterBindingList != null)
         {
            masterBindingList.PositionChanged += new EventHandler(masterBindingList_PositionChanged);
            masterBindingList.ColumnChanged += new ElredorColumnChangedEventHandler(masterBindingList_ColumnChanged);
            masterBindingList.RowChanged += new ListChangedEventHandler(masterBindingList_RowChanged);
            masterBindingList.RefreshDetails += new EventHandler(masterBindingList_RefreshDetails);
         }
      }

      private void UnwireMasterEvents()
      {
         if (masterBindingList != null)
         {
            masterBindingList.PositionChanged -= new EventHandler(masterBindingList_PositionChanged);
            masterBindingList.ColumnChanged -= new ElredorColumnChangedEventHandler(masterBindingList_ColumnChanged);
            masterBindingList.RowChanged -= new ListChangedEventHandler(masterBindingList_RowChanged);
            masterBindingList.RefreshDetails -= new EventHandler(masterBindingList_RefreshDetails);
         }
      }
      #endregion
      #region masterBindingList_PositionChanged(), masterBindingList_PropertyChanged()
      private void masterBindingList_PositionChanged(object sender, EventArgs e)
      {
         RefreshDetail();
      }

      private void masterBindingList_ColumnChanged(object sender, ElredorColumnChangedEventArgs e)
      {
         // If the changed property is the detail property then refresh detail
         if (e.Column.Name == detailAttributeName && e.Index == masterBindingList.Position) RefreshDetail();
      }
      #endregion
      #region masterBindingList_RowChanged()
      private void masterBindingList_RowChanged(object sender, ListChangedEventArgs e)
      {
         // If the changed row is the current row then refresh detail
         if (e.NewIndex == masterBindingList.Position) RefreshDetail();
      }

      private void masterBindingList_RefreshDetails(object sender, EventArgs e)
      {
         RefreshDetail();
      }
      #endregion
      #region DeferredPopulateRequestMonitorChanged
      private void DeferredPopulateRequestMonitorChanged(object sender, EventArgs eventArgs)
      {
         if (!deferredPopulateRequestMonitor.CurrentlyDeferred)
         {
            RefreshDetail();
         }
      }

      #endregion
      #endregion
      #region METHODS

      #region EndInit()
      public override void EndInit()
      {
         base.EndInit();
         if (masterBindingList == null)
         {
            // The base EndInit runs first, so the CurrencyManager handler is attached even when
            // this throws.
            throw new ArgumentNullException("A valid MasterBindingList must be set before EndInit is called");
         }
         WireMasterEvents();
      }
      #endregion

      internal virtual void RefreshDetail()
      {
         ElredorDataTable oldTable = table;
         // Without a current master row, the detail has no table.
         if (this.masterBindingList.Position == -1)
         {
            table = null;
         }
         else
         {
            //Implemented for Deferred Populate.
            if (!Deferred || (Deferred && !deferredPopulateRequestMonitor.CurrentlyDeferred))
            {
               table = (ElredorDataTable)masterBindingList.AllColumns[detailAttributeName].GetValue(masterBindingList.Current);
            }
         }
         // The dispatcher always follows the current table. The index is rebuilt only when the
         // table instance actually changed.
         EventDispatcher.Table = table;
         if (table != oldTable)
         {
            BuildIndex();
         }
      }

      #endregion

      #region Properties

      #region AllColumns
      /// <summary>
      /// Gets all columns, including arrays, (records and arrays) of ElredorBindingListBase
      /// </summary>
      [Description("All columns, including arrays")]
      public override ElredorDataColumnCollection AllColumns
      {
         get
         {
            // Columns come from the record meta of the master's detail attribute, so they are
            // available even when no table is loaded.
            return masterBindingList.AllColumns[detailAttributeName].ContainedRecordMeta;
         }
      }
      #endregion

      #region Table
      /// <summary>
      /// Gets table
      /// </summary>
      internal override ElredorDataTable Table
      {
         get
         {
            return table;
         }
      }
      #endregion
      #endregion
   }
}
