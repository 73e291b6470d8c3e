using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Weltador.Elredor.Data
{
   //<Interface:ClassDocumentation>
   //<Purpose>
   /// A collection of properties and methods supporting data binding.
   /// </Purpose>
   //<Usage>
   /// <Para>
   /// The characteristics of ElredorBindingListBase and its derived classes determine how controls can be bound to properties of the
   /// ElredorBindingListBase properties. Controls will bind to the ElredorBindingListBase  properties, the ElredorTable and the rows of the table.
   /// Controls will bind to the first row. To access it you can call  <LinkTo Target="Weltador.Elredor.Data.ElredorBindingListBase.CurrentRow"/>.
   /// To define which column controls will bind to, you can cal  <LinkTo Target="Weltador.Elredor.Data.ElredorBindingListBase.DisplayMember"/> property.
   /// </Para>
   //<Codeblock>
   // ElredorTable me = new ElredorTable(typeof(Employee));

   // MyList = me.DefaultView;
   // MyList.DisplayMember = Department;
   // DataGrid1.DataSource = MyList;
   // ElredorBindingListRow er;

   // er = MyList.CurrentRow;
   // er["Department"] = "QA";
   // MyList.DisplayMember = "Personnel_No";
   // er = MyList.CurrentRow;
   // er["Personnel_No"] = "213";
   //</Codeblock>
   //</Usage>
   //</Interface:ClassDocumentation>
   /// <summary>
   /// A collection of properties and methods supporting data binding. Provides a design surface within Visual Studio .NET
   /// for master-detail relationships between ElredorBindingListBase derived classes
   /// and observer functionality for controls using ElredorBindingListBase derived classes as datasources.
   /// </summary>
   /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="DP:DefaultView2"]/DpFile' />
   public abstract class ElredorBindingListBase : Component, IBindingList, ITypedList, ISupportInitialize, IElredorBindingList
   {
      #region FIELDS

      private ContainerControl containerControl;
                  private CurrencyManager currencyManager;
      private ElredorDataColumn[] sortProperties;
      private ListSortDirection[] sortDirections;
      private ElredorClientConditionEngine conditionEngine;
      private bool suspended;
      private ElredorSpecialColumnCollection specialColumns;
      // For ElredorTrace
      [ThreadStatic]
      private static List<WeakReference> cachedBindingLists;
      private ElredorDataColumnCollection flatColumns;
      private ElredorEventDispatcher eventDispatcher = new ElredorEventDispatcher();
      private ElredorSelectedIndexCollection selectedIndices = new ElredorSelectedIndexCollection();
      private ElredorDataIndex innerIndex = new ElredorDataIndex();

      #endregion

      #region EVENTS

      /// <summary>
      /// Notifies the controls that the current index of the ElredorBindingListBase has changed.
      /// </summary>
      public event EventHandler PositionChanged;

      /// <summary>
      /// Notifies the controls that a specified column of the current index of the ElredorBindingListBase has changed.
      /// </summary>
      public event ElredorColumnChangedEventHandler ColumnChanged;

      internal event ListChangedEventHandler RowChanged;

      /// <summary>
      /// Notifies the controls that the selection of the ElredorBindingListBase has changed.
      /// </summary>
      public event EventHandler SelectionChanged;

      /// <summary>
      /// Notifies the controls when the list changes.
      /// </summary>
      public event ListChangedEventHandler ListChanged;

      /// <summary>
      /// Notifies the controls when the user has clicked a record.
      /// </summary>
      internal event EventHandler RefreshDetails;
      #endregion

      #region CONSTRUCTORS/DESTRUCTOR

      /// <summary>
      /// Creates a new ElredorBindingListBase
      /// </summary>
      internal ElredorBindingListBase()
      {
         // Each instance made without a container is recorded through a weak reference so
         // DisposeCachedBindingLists can reach it later without keeping it alive.
         ElredorBindingListBaseConstructor();

         // The list is thread-static, so each thread starts with a null list and only sees binding
         // lists created on that same thread.
         if (cachedBindingLists == null)
         {
            cachedBindingLists = new List<WeakReference>();
         }
         cachedBindingLists.Add(new WeakReference(this));
      }

      /// <summary>
      /// Creates a new ElredorBindingListBase in the specified container
      /// </summary>
      internal ElredorBindingListBase(IContainer container)
      {
         // The shared setup runs before the null check, so a null container still wires dispatcher
         // events before the exception is thrown.
         ElredorBindingListBaseConstructor();

         if (container == null)
         {
            throw new ArgumentNullException("container");
         }
         // Instances created with a container are never added to cachedBindingLists, so the static
         // dispose methods never reach them.
         container.Add(this);
      }

      // Contains code that is common to multiple constructors
      private void ElredorBindingListBaseConstructor()
      {
         WireDispatcherEvents();
         specialColumns = new ElredorSpecialColumnCollection(this);
      }

      /// <summary>
      /// Start Weltador Applications/Weltador Projections specific code.
      /// ElredorTrace is used to close connection to the Elredor Server by disposing
      /// all ElredorDataSource instances and their ElredorTable containers and let
      /// the ElredorTable.Dispose method close the connection to the Elredor Server.
      /// This method and the use of the static cachedBindingLists field is only
      /// need when trace is running in serverless mode
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public static void DisposeCachedBindingLists(bool disposing)
      {
         if (cachedBindingLists == null)
         {
            return;
         }
         ElredorBindingListBase elredorBindingList;
         // Entries whose target was already collected are skipped, and the whole list is cleared
         // afterwards either way.
         foreach (WeakReference wr in cachedBindingLists)
         {
            elredorBindingList = wr.Target as ElredorBindingListBase;
            if (elredorBindingList != null)
            {
               elredorBindingList.Dispose(disposing);
               // Clearing the target keeps a disposed list from being disposed a second time
               // through the same reference.
               wr.Target = null;
            }
         }
         cachedBindingLists.Clear();
      }

      /// <summary>
      /// Dispose only that ElredorBindingListBase whose ContainerControl
      /// have the same name as the argument name
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public static void DisposeCachedBindingLists(bool disposing, string name)
      {
         if (cachedBindingLists == null)
         {
            return;
         }
         ElredorBindingListBase elredorBindingList = null;
         WeakReference wrRet = null;
         // Only the first live list whose ContainerControl name matches is disposed, and the
         // search stops there.
         foreach (WeakReference wr in cachedBindingLists)
         {
            elredorBindingList = wr.Target as ElredorBindingListBase;
            if (elredorBindingList != null)
            {
               // Lists without a ContainerControl can never match a name, and a null name never
               // matches because Equals is called on the control's name.
               if (elredorBindingList.ContainerControl != null && elredorBindingList.ContainerControl.Name.Equals(name))
               {
                  elredorBindingList.Dispose(disposing);
                  wrRet = wr;
                  break;
               }
            }
         }
         if (wrRet != null)
         {
            wrRet.Target = null;
            // Only the matched entry is removed, so dead entries for collected lists stay in the
            // cache.
            cachedBindingLists.Remove(wrRet);
         }
      }
      // End Weltador Applications/Weltador Projections specific code.

      /// <summary>
      /// Dispose(bool disposing) executes in two distinct scenarios.
      /// If disposing equals true, the method has been called directly
      /// or indirectly by a user's code. Managed and unmanaged resources
      /// can be disposed. If disposing equals false, the method has been
      /// called by the runtime from inside the finalizer and you should
      /// not reference other objects. Only unmanaged resources can be disposed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Setting ContainerControl to null unhooks the CurrencyManager handler, which needs
            // the old control's BindingContext. It must therefore run before the base dispose.
            ContainerControl = null;
            // After this, members that use innerIndex without a null check (the indexer, IndexOf,
            // Clear and others) throw. Count and ClearSort check for null and still work.
            innerIndex = null;
            if (eventDispatcher != null)
            {
               UnWireDispatcherEvents();
               // Detaching the table before dropping the dispatcher stops table events from
               // reaching a disposed list.
               eventDispatcher.Table = null;
               eventDispatcher = null;
            }
         }
         base.Dispose(disposing);
      }

      #endregion

      #region PROPERTIES - IBIndingList

      #region IsReadOnly
      /// <summary>
      /// True if the binding list is readonly. This property always returns false.
      /// </summary>
      [Browsable(false)]
      public virtual bool IsReadOnly
      {
         get { return false; }
      }
      #endregion

      #region this[int index]
      /// <summary>
      /// Allows retrieval of ElredorDataRow by index. Set not currently supported.
      /// </summary>
      [Browsable(false)]
      public virtual object this[int index]
      {
         get
         {
            return innerIndex[index];
         }
         set
         {
            throw new NotSupportedException();
         }
      }
      #endregion

      #region RemoveAt()
      /// <summary>
      /// Deletes the ElredorBindingListRow at a specified index in the ElredorTable.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.RemoveAt(System.Int32)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.RemoveAt(System.Int32)"]/DpFile' />
      public virtual void RemoveAt(int index)
      {
         innerIndex.RemoveAt(index);
      }
      #endregion

      #region Insert()
      /// <summary>
      /// Not currently supported.
      /// </summary>
      public virtual void Insert(int index, object value)
      {
         throw new NotSupportedException();
      }
      #endregion

      #region Remove()
      /// <summary>
      /// Removes a ElredorBindingListRow from the ElredorTable based on a specified value.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Remove(System.Object)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Remove(System.Object)"]/DpFile' />
      public virtual void Remove(object value)
      {
         // Removal goes through the table rather than the index, and the index updates when the
         // dispatcher reports the deletion.
         Table.Rows.Remove(value);
      }
      #endregion

      #region Contains()
      /// <summary>
      /// Determines whether the indexed list contains a value.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Contains(System.Object)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Contains(System.Object)"]/DpFile' />
      public virtual bool Contains(object value)
      {
         return innerIndex.Contains(value);
      }
      #endregion

      #region Clear()
      /// <summary>
      /// Removes all values from the ElredorTable.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Clear"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Clear"]/DpFile' />
      public virtual void Clear()
      {
         innerIndex.Clear();
      }
      #endregion

      #region ClearSort()
      public void ClearSort()
      {
         if (innerIndex != null)
         {
            innerIndex.ClearPreviousSortRecords();
         }
      }
      #endregion

      #region IndexOf()
      /// <summary>
      /// Returns the index of a specified value in the ElredorTable
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.IndexOf(System.Object)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.IndexOf(System.Object)"]/DpFile' />
      public virtual int IndexOf(object value)
      {
         return innerIndex.IndexOf(value);
      }
      #endregion

      #region Add()
      /// <summary>
      /// Adds a value to the ElredorTable
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Add(System.Object)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Add(System.Object)"]/DpFile' />
      public virtual int Add(object value)
      {
         if (Table != null)
         {
            // The cast throws if the value is not an ElredorDataRow. With no table, nothing is added
            // and the returned index is whatever IndexOf reports, normally -1.
            Table.Rows.Add((ElredorDataRow)value);
         }
         // The position is read back from the index because filtering or sorting can place the new
         // row anywhere, or leave it out.
         return innerIndex.IndexOf(value);
      }
      #endregion
      #endregion

      #region PROPERTIES - ICollection
      #region IsFixedSize
      /// <summary>
      /// Always returns false.
      /// </summary>
      [Browsable(false)]
      public virtual bool IsFixedSize
      {
         get { return false; }
      }
      #endregion

      #region IsSynchronized
      /// <summary>
      /// Always false.
      /// </summary>
      [Browsable(false)]
      public virtual bool IsSynchronized
      {
         get { return false; }
      }
      #endregion

      #region Count
      /// <summary>
      /// Number of values
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="DP:L1:Count:There is one row in this m_view. However, you need two rows to establish a relationship."]/Column' />
      [Browsable(false)]
      public virtual int Count
      {
         get
         {
            if (innerIndex != null)
            {                
               return innerIndex.Count;
            }
            return 0;
         }
      }
      #endregion

      #region CopyTo()
      /// <summary>
      /// Copying the array to the indexes.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.CopyTo(System.Array,System.Int32)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.CopyTo(System.Array,System.Int32)"]/DpFile' />
      public virtual void CopyTo(Array array, int index)
      {
         innerIndex.CopyTo(array, index);
      }
      #endregion

      #region SyncRoot
      /// <summary>
      /// Object that can be used to synchronize access to the indexed list.
      /// </summary>
      [Browsable(false)]
      public virtual object SyncRoot
      {
         get { return innerIndex.SyncRoot; }
      }
      #endregion
      #endregion

      #region METHODS - IEnumerable
      /// <summary>
      /// Retrieves an enumerator object that can be used to iterate the values in the indexed list.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.GetEnumerator"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.GetEnumerator"]/DpFile' />
      public virtual IEnumerator GetEnumerator()
      {
         return innerIndex.GetEnumerator();
      }
      #endregion

      #region METHODS - IBindingList

      #region AddIndex()

      /// <summary>
      /// AddIndex is not supported.
      /// </summary>

      public virtual void AddIndex(PropertyDescriptor property)
      {
         throw new NotSupportedException();
      }
      #endregion

      #region AllowNew
      /// <summary>
      /// Always false.
      /// </summary>
      [Browsable(false)]
      public virtual bool AllowNew
      {
         get { return false; }
      }
      #endregion

      #region ApplyWhere
      /// <summary>
      /// A null condition removes the client filter, the same as RemoveWhere. Any other condition
      /// replaces the previous filter rather than combining with it.
      /// </summary>
      public void ApplyWhere(ElredorCondition condition)
      {
         if (condition == null)
         {
            conditionEngine = null;
         }
         else
         {
            conditionEngine = new ElredorClientConditionEngine(condition);
         }
         // Rebuilding without the sort flag first discards the stored sort records.
         BuildIndex();
      }

      public void RemoveWhere()
      {
         conditionEngine = null;
         BuildIndex();
      }
      #endregion

      #region ApplySort()
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ApplySort(System.ComponentModel.PropertyDescriptor,System.ComponentModel.ListSortDirection)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ApplySort(System.ComponentModel.PropertyDescriptor,System.ComponentModel.ListSortDirection)"]/DpFile' />
      public void ApplySort(ElredorDataColumn[] sortProperties, ListSortDirection[] sortDirections)
      {
         // The two arrays are stored as given and are expected to be parallel, one direction per
         // column. SortProperty and SortDirection read only element 0.
         this.sortProperties = sortProperties;
         this.sortDirections = sortDirections;
         BuildIndex(true);
      }

      ///<include file='/doc/xmlcomments/interface/ifslib.data/fndtable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ApplySort(System.ComponentModel.PropertyDescriptor,System.ComponentModel.ListSortDirection)"]/Index'/>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ApplySort(System.ComponentModel.PropertyDescriptor,System.ComponentModel.ListSortDirection)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ApplySort(System.ComponentModel.PropertyDescriptor,System.ComponentModel.ListSortDirection)"]/DpFile' />
      public virtual void ApplySort(PropertyDescriptor property, ListSortDirection direction)
      {
         // The cast throws unless the descriptor is an ElredorDataColumn, so only this list's own
         // columns can be sorted on.
         ElredorDataColumn[] properties = { (ElredorDataColumn)property };
         ListSortDirection[] directions = { direction };
         ApplySort(properties, directions);
      }
      #endregion

      #region SetComparer()
      public void SetComparer(ElredorDataColumn column, ElredorCompareHandler comparer, bool overwrite)
      {
         innerIndex.SetComparer(column, comparer, overwrite);
      }
      #endregion

      #region METHOD - BuildIndex()
      internal void BuildIndex()
      {
         BuildIndex(false);
      }

      private void BuildIndex(bool sort)
      {
         // A sort rebuild keeps the previous sort records. Filter and data rebuilds clear them
         // first.
         if (!sort) ClearSort();
         innerIndex.Build(Table, conditionEngine, sortProperties, sortDirections);
         // The selection is reset silently here, because the Reset raised next already tells bound
         // controls to redraw.
         ResetSelection(true);
         OnListChanged(new ElredorListChangedEventArgs(ListChangedType.Reset, -1, -1, null, sort));
      }
      #endregion

      #region SortProperty
      /// <summary>
      /// Returns the ElredorBindingListRow the results are sorted on.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="DP:L1:SortProperty"]/Column' />
      [Browsable(false)]
      public virtual PropertyDescriptor SortProperty
      {
         get
         {
            if (sortProperties != null)
            {
               // A non-null but empty array makes this throw, even though IsSorted reports false
               // for it.
               return sortProperties[0];
            }
            return null;
         }
      }
      #endregion

      #region SortProperties
      /// <summary>
      /// Returns the ElredorBindingListRows the results are sorted on.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="DP:L1:SortProperties"]/Column' />
      [Browsable(false)]
      public virtual ElredorDataColumn[] SortProperties
      {
         get { return sortProperties; }
      }
      #endregion

      #region Find()
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Find(System.ComponentModel.PropertyDescriptor,System.Object)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Find(System.ComponentModel.PropertyDescriptor,System.Object)"]/DpFile' />
      public virtual int Find(PropertyDescriptor property, object key)
      {
         throw new NotSupportedException();
      }
      #endregion

      #region SupportsSorting
      /// <summary>
      /// Always true.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="DP:L1:SortProperties"]/Column' />
      [Browsable(false)]
      public virtual bool SupportsSorting
      {
         get { return true; }
      }
      #endregion

      #region IsSorted
      /// <summary>
      /// True if the ElredorTable has a sorted index.
      /// </summary>
      [Browsable(false)]
      public virtual bool IsSorted
      {
         get
         {
            return (sortProperties != null && sortProperties.Length > 0);
         }
      }
      #endregion

      #region AllowRemove
      /// <summary>
      /// Always true.
      /// </summary>
      [Browsable(false)]
      public virtual bool AllowRemove
      {
         get { return true; }
      }
      #endregion


      #region SupportsSearching
      /// <summary>
      /// Always false.
      /// </summary>
      [Browsable(false)]
      public virtual bool SupportsSearching
      {
         get { return false; }
      }
      #endregion

      #region SortDirection
      /// <summary>
      /// Returns Ascending if not sorted else returns the order in which the results are sorted.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="DP:L1:SortDirection"]/Column' />
      [Browsable(false)]
      public virtual ListSortDirection SortDirection
      {
         get
         {
            if (sortDirections != null)
            {
               return sortDirections[0];
            }
            return ListSortDirection.Ascending;
         }
      }
      #endregion

      #region SupportsChangeNotification
      /// <summary>
      /// Always true.
      /// </summary>
      [Browsable(false)]
      public virtual bool SupportsChangeNotification
      {
         get { return true; }
      }
      #endregion

      #region RemoveSort()
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.RemoveSort"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.RemoveSort"]/DpFile' />
      public virtual void RemoveSort()
      {
         sortProperties = null;
         sortDirections = null;
         BuildIndex();
      }
      #endregion

      #region AddNew()
      /// <summary>
      /// AddNew is not supported.
      /// </summary>
      public virtual object AddNew()
      {
         throw new NotSupportedException();
      }

      #endregion

      #region AllowEdit
      /// <summary>
      /// Always true.
      /// </summary>
      [Browsable(false)]
      public virtual bool AllowEdit
      {
         get { return true; }
      }
      #endregion

      #region RemoveIndex()
      /// <summary>
      /// RemoveIndex() is not supported.
      /// </summary>
      public virtual void RemoveIndex(PropertyDescriptor property)
      {
         throw new NotSupportedException();
      }
      #endregion
      #endregion

      #region METHODS - ITypedList
      /// <summary>
      /// Gets the item properties for the list.
      /// </summary>
      public virtual PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
      {
         // Array-typed columns are left out, so bound grids see only flat columns plus the special
         // columns.
         return FlatColumns;
      }

      /// <summary>
      /// Returns the type name of the columns of the list.
      /// </summary>
      public virtual string GetListName(PropertyDescriptor[] listAccessors)
      {
         return AllColumns.Type;
      }
      #endregion

      #region METHODS - ISupportInitialize
      /// <summary>
      /// Not yet supported.
      /// </summary>
      public virtual void BeginInit()
      {
         // Method intentionally left empty.
      }

      public virtual void EndInit()
      {
         if (containerControl != null)
         {
            // Subscribing here requires ContainerControl to be set before EndInit. Any handler from
            // an earlier call is removed first, so repeated EndInit calls subscribe only once.
            currencyManager = (CurrencyManager)containerControl.BindingContext[this];
            currencyManager.PositionChanged -= new EventHandler(currencyManager_PositionChanged);
            currencyManager.PositionChanged += new EventHandler(currencyManager_PositionChanged);
         }
      }
      #endregion
      #region METHODS - Fire Events
      protected virtual void OnListChanged(ListChangedEventArgs e)
      {
         // While suspended, and when nobody listens to ListChanged, the follow-up steps below are
         // skipped as well, including detail refresh and sort clearing.
         if (this.suspended == false && ListChanged != null)
         {
            ListChanged(this, e);

            // A Reset makes dependent detail lists re-read their data from the current master row.
            if (e.ListChangedType == ListChangedType.Reset)
            {
               if (RefreshDetails != null)
               {
                  RefreshDetails(this, EventArgs.Empty);
               }
            }

            // Added or deleted items drop the stored sort records, so the next build starts from
            // the new row order.
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
            {
               ClearSort();
            }
         }
      }

      private void OnRowChanged(ListChangedEventArgs e)
      {
         if (suspended == false)
         {
            if (RowChanged != null)
            {
               RowChanged(this, e);
            }
         }
      }

      /// <summary>
      /// Fires the PositionChanged event. When overidding this method, ensure the base method is called in some manner. 
      /// This method will not fire the event if the Suspended property is true.
      /// </summary>
      protected virtual void OnPositionChanged()
      {
         if (suspended == false)
         {
            if (PositionChanged != null)
            {
               PositionChanged(this, EventArgs.Empty);
            }
         }
      }
      /// <summary>
      /// Fires the PropertyChanged event. When overidding this method, ensure the base method is called in some manner. 
      /// This method will not fire the event if the Suspended property is true.
      /// </summary>
      internal virtual void OnColumnChanged(ElredorDataPathEventArgs e)
      {
         if (suspended == false)
         {
            if (ColumnChanged != null)
            {
               ElredorDataColumn column = AllColumns[e.ChildPath];
               if (column != null)
               {
                  // The column is looked up by the child path, and the row index comes from the
                  // last element of the row path. Columns not in AllColumns raise no event.
                  ColumnChanged(this, new ElredorColumnChangedEventArgs(column, this.IndexOf(e.RowPath[e.RowPath.Length - 1])));
               }
            }
         }
      }
      /// <summary>
      /// Fires the SelectionChanged event. When overidding this method, ensure the base method is called in some manner. 
      /// This method will not fire the event if the Suspended property is true.
      /// </summary>
      internal virtual void OnSelectionChanged()
      {
         if (suspended == false)
         {
            if (SelectionChanged != null)
            {
               SelectionChanged(this, EventArgs.Empty);
            }
         }
      }

      #endregion

      #region PROPERTIES

      #region EventDispatcher
      internal ElredorEventDispatcher EventDispatcher
      {
         get { return eventDispatcher; }
      }
      #endregion

      #region ContainerControl
      [Description("ContainerControl used to access BindingContext")]
      public ContainerControl ContainerControl
      {
         get
         {
            return containerControl;
         }
         set
         {
            // Only clearing the control unhooks the handler. Assigning a different control leaves
            // the old CurrencyManager subscription in place.
            if (value == null && containerControl != null)
            {
               // Remove event handler
               currencyManager = (CurrencyManager)containerControl.BindingContext[this];
               currencyManager.PositionChanged -= new EventHandler(currencyManager_PositionChanged);
            }
            containerControl = value;
         }
      }
      #endregion

      #region Position
      /// <summary>
      /// Returns the index of the current view in this ElredorBindingListBase
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int Position
      {
         get
         {
            if (currencyManager != null)
            {
               // An empty list reports -1 even though the CurrencyManager may report another
               // position.
               if (Count != 0)
               {
                  return currencyManager.Position;
               }
               else
               {
                  return -1;
               }
            }
            return -1;
         }
         set
         {
            if (currencyManager != null)
            {
               currencyManager.Position = value;
            }
         }
      }
      #endregion

      #region Current
      /// <summary>
      /// Gets the current row in this ElredorBindingListBase
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public ElredorDataRow Current
      {
         get
         {
            if (Position != -1)
            {
               // Rows are read through this list's own index, so Position must be taken as an
               // index into the filtered and sorted view.
               return (ElredorDataRow)this[Position];
            }
            else
            {
               return null;
            }
         }
      }
      #endregion

      #region SelectedIndices
      /// <summary>
      /// Gets indexes of all selected rows in ElredorBindingListBase.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public ElredorSelectedIndexCollection SelectedIndices
      {
         get
         {
            return selectedIndices;
         }
         set
         {
            selectedIndices = value;
            // Assigning a collection always raises SelectionChanged, even when it is the same
            // instance.
            OnSelectionChanged();
         }
      }
      #endregion

      #region AllColumns
      /// <summary>
      /// Gets all columns, including arrays, (records and arrays) of ElredorBindingListBase
      /// </summary>
      [Description("All columns, including arrays")]
      public virtual ElredorDataColumnCollection AllColumns
      {
         get
         {
            return Table.Columns;
         }
      }
      #endregion

      #region Table
      internal abstract ElredorDataTable Table { get; }
      #endregion

      #region FlatColumns
      /// <summary>
      /// Gets all columns (excluding arrays) of ElredorBindingListBase.
      /// </summary>
      internal virtual ElredorDataColumnCollection FlatColumns
      {
         get
         {
            return GetFlatColumns(AllColumns);
         }
      }
      #endregion FlatColumns

      private ElredorDataColumnCollection GetFlatColumns(ElredorDataColumnCollection allColumns)
      {
         // The flattened columns are computed once and cached. In design mode they are rebuilt on
         // every call so that designer edits show up.
         if (flatColumns == null || DesignMode)
         {
            flatColumns = new ElredorDataColumnCollection(allColumns.Type);
            foreach (ElredorDataColumn c in allColumns)
            {
               if (c.Type != ElredorAttributeType.Array)
               {
                  flatColumns.Add(c);
               }
            }
            //Add SpecialColumns (SpecialColumns include both unboundcolumns and shortcolumns
            foreach (ElredorDataColumn sc in specialColumns)
            {
               flatColumns.Add(sc);
            }
         }
         return flatColumns;
      }

      #region SpecialColumns
      /// <summary>
      /// Gets special columns (shortcut and unbound). 
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [Description("Collection of shortcut columns. Note: May contain unbound columns in future versions")]
      [ListBindable(false)]
      public virtual ElredorSpecialColumnCollection SpecialColumns
      {
         get
         {
            return specialColumns;
         }
      }
      #endregion
      #endregion

      #region EVENT HANDLERS
      #region currencyManager_PositionChanged()
      /// <summary>
      /// Event handles the PositionChanged event of the instance of the CurrencyManager class
      /// used internally by ElredorBindingListBase. Provides additional processing before firing the
      /// PositionChanged event.
      /// </summary>
      /// <param name="sender">Object that generated the event.</param>
      /// <param name="e">Event arguments.</param>
      private void currencyManager_PositionChanged(object sender, EventArgs e)
      {
         try
         {
            OnPositionChanged();
         }
         catch (ElredorException ex)
         {
            ElredorTrace.WriteLine(ex.Message);
            // The message is written to the trace and the exception is rethrown unchanged.
            throw;
         }
      }
      #endregion
      
      #region eventDispatcher_ColumnChanged()
      /// <summary>
      /// Event handles the PropertyChanged event of the instance of the ElredorEventDispatcher class
      /// used internally by ElredorBindingListBase. Provides additional processing before firing the
      /// ColumnChanged event.
      /// </summary>
      /// <param name="sender">Object that generated the event.</param>
      /// <param name="e">Event arguments.</param>
      private void eventDispatcher_ColumnChanged(object sender, ElredorDataPathEventArgs e)
      {
         // The first element of the row path identifies the top-level row. Changes to rows not in
         // the filtered view raise nothing.
         int publicIndex = this.IndexOf(e.RowPath[0]);
         if (publicIndex != -1)
         {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, publicIndex));
            OnColumnChanged(e);
         }
      }
      #endregion

      #region eventDispatcher_InsertComplete()
      private void eventDispatcher_InsertComplete(object sender, ListChangedEventArgs e)
      {
         // The index must take in the inserted row before the arguments are converted, so the
         // reported position refers to the updated view.
         innerIndex.HandleInsertComplete(e);
         OnListChanged(innerIndex.ConvertEventArgs(e));
      }
      #endregion
      #region eventDispatcher_ListChanged()
      private void eventDispatcher_ListChanged(object sender, ListChangedEventArgs e)
      {
         // The arguments are converted before a deletion is applied, while the deleted row still
         // has its public index.
         ListChangedEventArgs le = innerIndex.ConvertEventArgs(e);
         if (e.ListChangedType == ListChangedType.Reset)
         {
            // On a table Reset the selection change is announced, and the index is rebuilt, which
            // raises its own Reset. This path therefore returns before raising ListChanged again.
            ResetSelection(false);
            BuildIndex();
            return;
         }
         else if (e.ListChangedType == ListChangedType.ItemDeleted)
         {
            innerIndex.HandleItemDeleted(e.NewIndex);            
         }         
         OnListChanged(le);
      }

      private void ResetSelection(bool silent)
      {
         selectedIndices.Clear();
         // When there is a current row, the selection falls back to that row alone.
         if (currencyManager != null && Position > -1)
         {
            selectedIndices.Add(currencyManager.Position);
         }
         if (!silent) OnSelectionChanged();
      }
      #endregion
      #region eventDispatcher_RowRefresh()
      /// <summary>
      /// Fires the RowChanged event.
      /// </summary>
      private void eventDispatcher_RowRefresh(object sender, ElredorDataPathEventArgs e)
      {
         // The last element of the row path is used here, unlike ColumnChanged, which uses the
         // first.
         int publicIndex = IndexOf(e.RowPath[e.RowPath.Length - 1]);
         if (publicIndex != -1)
         {
            ListChangedEventArgs le = new ListChangedEventArgs(ListChangedType.ItemChanged, publicIndex);
            OnRowChanged(le); // Only sends current, not all with same parentpath
            OnListChanged(le);
         }
      }
      #endregion
      #region eventDispatcher_TableRefresh()
      private void eventDispatcher_TableRefresh(object sender, ListChangedEventArgs e)
      {
         BuildIndex();
      }
      #endregion

      #region eventDispatcher_EndEdit()
      private void eventDispatcher_EndEdit(object sender, ElredorDataPathEventArgs e)
      {
         // Ending an edit can move a row within a sorted view. An event is raised only when the
         // index reports that the row moved.
         ListChangedEventArgs le = innerIndex.CheckItemMoved(e.RowPath[0]);
         if (le != null)
         {
            OnListChanged(le);
         }
      }
      #endregion
      #endregion

      #region METHODS

      #region WireDispatcherEvents() / UnWireDispatcherEvents()
      private void WireDispatcherEvents()
      {
         eventDispatcher.ColumnChanged += new ElredorDataPathEventHandler(eventDispatcher_ColumnChanged);
         eventDispatcher.InsertComplete += new ListChangedEventHandler(eventDispatcher_InsertComplete);
         eventDispatcher.ListChanged += new ListChangedEventHandler(eventDispatcher_ListChanged);
         eventDispatcher.RowRefresh += new ElredorDataPathEventHandler(eventDispatcher_RowRefresh);
         eventDispatcher.EndEdit += new ElredorDataPathEventHandler(eventDispatcher_EndEdit);
      }

      private void UnWireDispatcherEvents()
      {
         eventDispatcher.ColumnChanged -= new ElredorDataPathEventHandler(eventDispatcher_ColumnChanged);
         eventDispatcher.InsertComplete -= new ListChangedEventHandler(eventDispatcher_InsertComplete);
         eventDispatcher.ListChanged -= new ListChangedEventHandler(eventDispatcher_ListChanged);
         eventDispatcher.RowRefresh -= new ElredorDataPathEventHandler(eventDispatcher_RowRefresh);
         eventDispatcher.EndEdit -= new ElredorDataPathEventHandler(eventDispatcher_EndEdit);
      }
      #endregion

      #region Suspend()
      /// <summary>
      /// Suspends events from being sent to bound controls.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Suspend"]/Null' />
      public void Suspend()
      {
         suspended = true;

         // Moving the position to -1 leaves the list with no current row while suspended. The
         // PositionChanged this causes is swallowed because the flag is already set.
         this.Position = -1;
      }
      #endregion

      #region Resume()
      /// <summary>
      /// Resumes events from being sent to bound controls.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Resume"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.Resume"]/DpFile' />
      public void Resume()
      {
         suspended = false;

         // Resuming always sends a full Reset so bound controls pick up every change made while
         // suspended.
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }
      #endregion

      #region ResumeAt()
      /// <summary>
      /// Resumes events from being sent to bound controls, changing the CurrentRow
      /// to the specified index.
      /// </summary>
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ResumeAt(Weltador.Elredor.Data.ElredorDataRow)"]/Null' />
      /// <include file='../../Doc/XmlComments/Interface/WeltadorLib.Data/ElredorTable.xml' path='Comments/Members/Member[@name="M:Weltador.Elredor.Data.ElredorBindingListBase.ResumeAt(Weltador.Elredor.Data.ElredorDataRow)"]/DpFile' />
      public void ResumeAt(ElredorDataRow row)
      {
         suspended = false;

         try
         {
            // If IndexOf throws, resuming still happens, with a Reset at index -1.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, IndexOf(row)));
         }
         catch
         {
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
         }
      }
      /// <summary>
      /// Resumes events from being sent to bound controls, changing the CurrentRow
      /// to the specified index (as opposed to ElredorDataRow object)
      /// </summary>
      public void ResumeAt(int index)
      {
         suspended = false;
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, index));
      }
      #endregion

      /// <summary>
      /// Stop the editing and update the backing data model with the current values of the 
      /// bound controls.
      /// </summary>
      public void EndEdit()
      {
         if (currencyManager != null)
         {
            currencyManager.EndCurrentEdit();
         }
      }
      #endregion
   }
}
