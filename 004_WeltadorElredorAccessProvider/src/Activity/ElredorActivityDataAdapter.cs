/*
 * Binds an activity handler object to an ElredorDataSet through reflection. Each of the select,
 * save, populate and prepare command strings names Interface.Method on an interface the handler
 * implements. GetMethod resolves it by name and parameter count, and Fill, Get, Update, Populate
 * and Prepare invoke it, rethrowing the handler's own exception out of TargetInvocationException.
 * Fill targets the first table and clears its rows before the call. For deferred loading, a
 * monitored control's change event raises DeferredPopulate, and a fill while Deferred is true and
 * Filled is false first raises ModifyDeferredPopulateCondition.
 */
namespace Weltador.Elredor.AccessProvider.Activity {
  using System;
  using System.Collections;
  using System.Data;
  using System.Drawing.Design;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Reflection;
  using System.Windows.Forms;
  using Weltador.Elredor.Buffer;
  using Weltador.Elredor.Data;
  using Weltador.Elredor.Data.Typed;
  using Weltador.Elredor.Data.DeferredPopulate;

  [Designer("Weltador.Elredor.AccessProvider.Activity.Design.ElredorActivityDataAdapterDesigner, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d")]
  public class ElredorActivityDataAdapter : Component {    
    /// <summary>
    /// Each command string must have the form Interface.Method with exactly one dot, or GetMethod
    /// throws.
    /// </summary>
    private string selectCommand;
    private string saveCommand;
    private string prepareCommand;
    private string populateCommand;
    private ElredorDataSet dataSet;
    private ElredorActivityContext context;
    /// <summary>
    /// Target of every reflective call; the interfaces it implements are searched by name for the
    /// command methods.
    /// </summary>
    private ElredorActivityHandlerBase activityHandler;
    private ElredorDataMemberAccessCollection dataMemberAccesses = new ElredorDataMemberAccessCollection();
    /// <summary>
    /// Backing delegates for the three events; the accessors below change them only through
    /// compare-exchange.
    /// </summary>
    private EventHandler deferredPopulateRequested;
    private ElredorDeferredPopulateConditionEventHandler modifyDeferredPopulateCondition;
    private EventHandler afterFilled;
    /// <summary>
    /// Set only through the DeferredPopulateRequestMonitor setter, which also wires the control's
    /// change event.
    /// </summary>
    private ElredorDeferredPopulateRequestMonitor deferredPopulateRequestMonitor;
    private bool deferred = false;
    /// <summary>
    /// Read by the Fill overloads to decide whether to raise ModifyDeferredPopulateCondition; no
    /// method here sets it, only the Filled property does.
    /// </summary>
    private bool filled = false;
    
    
    /// <summary>
    /// Lock-free subscription: take a snapshot, build the combined delegate, and store it only if
    /// the field still equals the snapshot. If another thread changed the field meanwhile,
    /// CompareExchange returns that newer value and the loop retries from it, so no concurrent
    /// subscription is lost.
    /// </summary>
    public event EventHandler DeferredPopulate {
      add {
        EventHandler current;
        EventHandler deferredPopulateRequested = this.deferredPopulateRequested;
        do {
          current = deferredPopulateRequested;
          EventHandler updated = (EventHandler) Delegate.Combine(current, value);
          deferredPopulateRequested = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.deferredPopulateRequested, updated, current);
        }
        while (deferredPopulateRequested != current);
      }
      // Same retry loop using Delegate.Remove; removing a handler that is not subscribed leaves
      // the list as it was.
      remove {
        EventHandler current;
        EventHandler deferredPopulateRequested = this.deferredPopulateRequested;
        do {
          current = deferredPopulateRequested;
          EventHandler updated = (EventHandler) Delegate.Remove(current, value);
          deferredPopulateRequested = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.deferredPopulateRequested, updated, current);
        }
        while (deferredPopulateRequested != current);
      }
    }
    
    /// <summary>
    /// Same compare-exchange pattern as DeferredPopulate.
    /// </summary>
    public event ElredorDeferredPopulateConditionEventHandler ModifyDeferredPopulateCondition {
      add {
        ElredorDeferredPopulateConditionEventHandler current;
        ElredorDeferredPopulateConditionEventHandler modifyDeferredPopulateCondition = this.modifyDeferredPopulateCondition;
        do {
          current = modifyDeferredPopulateCondition;
          ElredorDeferredPopulateConditionEventHandler updated = (ElredorDeferredPopulateConditionEventHandler) Delegate.Combine(current, value);
          modifyDeferredPopulateCondition = System.Threading.Interlocked.CompareExchange<ElredorDeferredPopulateConditionEventHandler>(ref this.modifyDeferredPopulateCondition, updated, current);
        }
        while (modifyDeferredPopulateCondition != current);
      }
      remove {
        ElredorDeferredPopulateConditionEventHandler current;
        ElredorDeferredPopulateConditionEventHandler modifyDeferredPopulateCondition = this.modifyDeferredPopulateCondition;
        do {
          current = modifyDeferredPopulateCondition;
          ElredorDeferredPopulateConditionEventHandler updated = (ElredorDeferredPopulateConditionEventHandler) Delegate.Remove(current, value);
          modifyDeferredPopulateCondition = System.Threading.Interlocked.CompareExchange<ElredorDeferredPopulateConditionEventHandler>(ref this.modifyDeferredPopulateCondition, updated, current);
        }
        while (modifyDeferredPopulateCondition != current);
      }
    }
    
    /// <summary>
    /// Raised after a successful select in the Fill overloads that take query options, so one Fill
    /// call raises it once; Get does not raise it.
    /// </summary>
    public event EventHandler AfterFilled {
      add {
        EventHandler current;
        EventHandler afterFilled = this.afterFilled;
        do {
          current = afterFilled;
          EventHandler updated = (EventHandler) Delegate.Combine(current, value);
          afterFilled = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.afterFilled, updated, current);
        }
        while (afterFilled != current);
      }
      remove {
        EventHandler current;
        EventHandler afterFilled = this.afterFilled;
        do {
          current = afterFilled;
          EventHandler updated = (EventHandler) Delegate.Remove(current, value);
          afterFilled = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.afterFilled, updated, current);
        }
        while (afterFilled != current);
      }
    }
    
    public ElredorActivityDataAdapter() {	  
    }
    
		public ElredorActivityDataAdapter(IContainer container) : this() {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);
		}

    public ElredorActivityDataAdapter(ElredorActivityContext context) {
      this.context = context;
    }    
    
		public ElredorActivityDataAdapter(ElredorActivityContext context, IContainer container) 
      : this (context) {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);      
		}

		[DefaultValue(null)]
    public ElredorActivityHandlerBase ActivityHandler {
      set {
        this.activityHandler = value;
      }
      get {		
        return activityHandler;
      }
    }
    
    [Description("Activity context for server access")]
    [DefaultValue(null)]
    public ElredorActivityContext ActivityContext {
      set {
        context = value;
      }
      get {		
        return context;
      }
    }
    
    /// <summary>
    /// The command receives the current context; assigning ActivityContext later does not reach
    /// commands already created.
    /// </summary>
    public ElredorActivityCommand CreateCommand() {
      return new ElredorActivityCommand(context);
    }
    
    public ElredorActivityCommand CreateCommand(string commandText) {
      return new ElredorActivityCommand(context, commandText);
    }

    [Description("The dataset containing the data to work with")]
    [DefaultValue(null)]
    public ElredorDataSet DataSet {
      set {
        dataSet = value;
      }
      get {		
        return dataSet;
      }
    }
            
    [Editor("Weltador.Elredor.Data.Design.ElredorDataAdapterMethodSelectEditor, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d", typeof( UITypeEditor ) )]
    [Description("The command in the ActivityHandler to call to fill the dataset")]
    [DefaultValue(null)]
    public string SelectCommand {
      set {
        selectCommand = value;
      }
      get {		
        return selectCommand;
      }
    }
    
    [Editor("Weltador.Elredor.Data.Design.ElredorDataAdapterMethodSelectEditor, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d", typeof( UITypeEditor ) )]
    [Description("The command in the ActivityHandler to call to save dirty data")]
    [DefaultValue(null)]
    public string SaveCommand {
      set {
        saveCommand = value;
      }
      get {		
        return saveCommand;
      }
    }
    
    [Editor("Weltador.Elredor.Data.Design.ElredorDataAdapterMethodSelectEditor, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d", typeof( UITypeEditor ) )]
    [Description("The command in the ActivityHandler to do deferred populate on a row")]
    [DefaultValue(null)]
    public string PopulateCommand {
      set {
        populateCommand = value;
      }
      get {		
        return populateCommand;
      }
    }
    
    [Editor("Weltador.Elredor.Data.Design.ElredorDataAdapterMethodSelectEditor, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d", typeof( UITypeEditor ) )]
    [Description("The command in the ActivityHandler to call to prepare a new row")]
    [DefaultValue(null)]
    public string PrepareCommand {
      set {
        prepareCommand = value;
      }
      get {		
        return prepareCommand;
      }
    }
    
    [Description("Specifies whether the populate is deferred or not")]
    public bool Deferred {
      set {
        deferred = value;
      }
      get {
        return deferred;
      }
    }
    
    [Description("Specifies whether the data adaptor is filled or not")]
    public bool Filled {
      set {
        filled = value;
      }
      get {
        return filled;
      }
    }
    
    [Browsable(false)]
    public ElredorDeferredPopulateRequestMonitor DeferredPopulateRequestMonitor {
      get {
        return deferredPopulateRequestMonitor;
      }
      // A null value is ignored and the current monitor stays. A non-null one turns Deferred on
      // even if the wiring below fails.
      set {
        if (value != null) {
          deferredPopulateRequestMonitor = value;
          Deferred = true;
          // Only a Windows Forms control gets a hook; any other monitored object is stored without
          // one, so no change on it raises DeferredPopulate.
          if (deferredPopulateRequestMonitor.Control is Control) {
	          Type controlType = deferredPopulateRequestMonitor.Control.GetType();
	          // The event name is the monitored property plus "Changed"; for example, PropertyName
	          // Text looks for a TextChanged event.
	          EventInfo changedEvent = controlType.GetEvent(deferredPopulateRequestMonitor.PropertyName + "Changed");
	          // When no matching event exists, the monitor is dropped again, but Deferred stays
	          // true.
	          if (changedEvent == null) {
	            deferredPopulateRequestMonitor = null;
	            return;
	          }
	          changedEvent.AddEventHandler(deferredPopulateRequestMonitor.Control, new EventHandler(DeferredPopulateRequestMonitorChanged));          
          }
        }
      }
    }
    
    /// <summary>
    /// Fires DeferredPopulate only once the monitor reports it is no longer deferred and at least
    /// one handler is subscribed.
    /// </summary>
    private void DeferredPopulateRequestMonitorChanged(object sender, EventArgs eventArgs) {
      if (!deferredPopulateRequestMonitor.CurrentlyDeferred && deferredPopulateRequested != null)
        deferredPopulateRequested(this, EventArgs.Empty);
    }
    
    /// <summary>
    /// Handlers receive the same row object in the event args, so any edits they make change the
    /// condition used by the fill that follows.
    /// </summary>
    protected virtual void OnModifyDeferredPopulateCondition(ElredorDataRow condition)
    {
      if (modifyDeferredPopulateCondition != null)
      {
        modifyDeferredPopulateCondition(this, new ElredorDeferredPopulateConditionEventArgs(condition));
      }
    }
    
    /// <summary>
    /// AfterFilled fires once, in the overload that does the select.
    /// </summary>
    public void Fill() {
      // Checked here because building the empty condition needs the select method's signature.
      if (ElredorString.IsEmpty(this.selectCommand))
        throw new ElredorSystemException("Select command not set when filling dataset");
      
      Fill(GetEmptyCondition());
    }
    
    /// <summary>
    /// Builds the default condition from the select method's first parameter type, which must be a
    /// typed row class with a public parameterless constructor.
    /// </summary>
    private ElredorDataRow GetEmptyCondition() {
      // Locate the select method
      Type conditionType = GetSelectMethod().GetParameters()[0].ParameterType;
      
      // IsSubclassOf is false for ElredorTypedDataRowBase itself, so a parameter declared as
      // exactly that base type also ends in the exception.
      if (conditionType.IsSubclassOf(typeof(ElredorTypedDataRowBase)))
        return (ElredorDataRow) conditionType.GetConstructor(new Type[0]).Invoke(new Type[0]);
      else
      throw new ElredorSystemException("Cannot detect condition type when filling dataset");      
    }
    
    /// <summary>
    /// Select methods take a condition, query options and a destination table; the save, populate
    /// and prepare methods each take a single row.
    /// </summary>
    private MethodInfo GetSelectMethod() {
      return GetMethod(selectCommand, 3);
    }

    private MethodInfo GetSaveMethod() {
      return GetMethod(saveCommand, 1);
    }

    private MethodInfo GetPopulateMethod() {
      return GetMethod(populateCommand, 1);
    }
    
    private MethodInfo GetPrepareMethod() {
      return GetMethod(prepareCommand, 1);
    }
    
    /// <summary>
    /// Resolves Interface.Method in three steps: split on dots, find the interface by name among
    /// those the handler's type implements, then take the first of its methods with that name and
    /// the given parameter count. For example, "IOrders.Find" with count 3 skips a one-parameter
    /// Find overload.
    /// </summary>
    private MethodInfo GetMethod(string methodName, int noOfPars) {
      string[] terms = methodName.Split( new char[] {'.'});
    
      if (terms.Length != 2) 
        throw new ElredorSystemException("Unable to locate method " + methodName + " in ActivityHandler " + activityHandler.GetType().Name + ". Method syntax should be <Interface>.<Method>");
    
      // Type.GetInterface matches on the interface's name; a null result means the handler does
      // not implement that interface.
      Type interfaceType = activityHandler.GetType().GetInterface( terms[0]);
      if (interfaceType == null) 
        throw new ElredorSystemException("Unable to locate interface " + terms[0] + " in ActivityHandler " + activityHandler.GetType().Name );
      
      MethodInfo[] methods = interfaceType.GetMethods();
      
      for (int i = 0; i < methods.Length; i++)
        if (methods[i].Name == terms[1] && methods[i].GetParameters().Length == noOfPars)
          return methods[i];
      
      throw new ElredorSystemException("Unable to locate method " + methodName + " in ActivityHandler " + activityHandler.GetType().Name );
    }
        
    /// <summary>
    /// Handlers may change the condition before the first fill of a deferred adapter; the overload
    /// below raises that event and AfterFilled, once each.
    /// </summary>
    public void Fill(ElredorDataRow condition) 
    {
      // do select
      Fill(condition, ElredorQueryOptions.DefaultOptions);
    }
    
    /// <summary>
    /// The condition event runs before any validation, so handlers can change the row's fields, but
    /// the null check below still applies to the row passed in.
    /// </summary>
    public void Fill(ElredorDataRow condition, ElredorQueryOptions queryOptions) 
    {      
      //Raise event to modify deferred populate condition
      if (Deferred && !filled)
      {
        OnModifyDeferredPopulateCondition(condition);
      }
      
      if (activityHandler == null) 
        throw new ElredorSystemException("ActivityHandler not set when filling dataset");

      if (condition == null) 
        throw new ElredorSystemException("Condition not set when filling dataset");

      if (dataSet == null) 
        throw new ElredorSystemException("Dataset not set when filling dataset");
      
      if (dataSet.Tables.Count == 0) 
        throw new ElredorSystemException("Dataset contains zero tables when filling dataset");        
      
      if (ElredorString.IsEmpty(this.selectCommand))
        throw new ElredorSystemException("Select command not set when filling dataset");

      // Rows are cleared before the call, so if the select throws, the first table is left empty
      // rather than holding old rows.
      dataSet.Tables[0].Rows.Clear();
      
      try { 
        // Arguments follow the select signature's order: condition, options, then the table to
        // fill.
        GetSelectMethod().Invoke(activityHandler, new Object[] {condition, queryOptions, dataSet.Tables[0]});
        
        // AfterFilled sits inside the try, so it fires only when the select returned normally; an
        // exception from one of its handlers is not wrapped and passes out unchanged.
        if (afterFilled != null) {
          afterFilled(this, EventArgs.Empty);
        }
      }
      catch (TargetInvocationException e) {
        // Unwraps the reflection wrapper so callers can catch the handler's own exception type.
        throw e.InnerException;
      }      
    }
    
    /// <summary>
    /// Loads the select result into the first table in chunks, asking queryChunkNotify after each
    /// full chunk whether to stop and how large the next chunk should be. The caller's order-by
    /// fields are kept for every chunk.
    /// </summary>
    public void Fill(ElredorDataRow condition, ElredorQueryOptions queryOptions, int initialQueryChunkSize, ElredorQueryChunkNotifyDelegate queryChunkNotify, object tag) {
      //Raise event to modify deferred populate condition
      if (Deferred && !filled)
      {
        OnModifyDeferredPopulateCondition(condition);
      }
      
      if (activityHandler == null) 
        throw new ElredorSystemException("ActivityHandler not set when filling dataset");

      if (condition == null) 
        throw new ElredorSystemException("Condition not set when filling dataset");

      if (dataSet == null) 
        throw new ElredorSystemException("Dataset not set when filling dataset");
      
      if (dataSet.Tables.Count == 0) 
        throw new ElredorSystemException("Dataset contains zero tables when filling dataset");        
                          
      if (ElredorString.IsEmpty(this.selectCommand))
        throw new ElredorSystemException("Select command not set when filling dataset");
      
	  // Chunk options are built from the chunk size and fetch count instead, so any caller skip or
	  // max rows value is rejected up front.
	  if (queryOptions.SkipRows > 0 || queryOptions.MaxRows > 0 )
		throw new ElredorSystemException("MaxRows/SkipRows is not supported when filling dataset with query notifier callback");	  

      ElredorDataTable destination = dataSet.Tables[0];
      destination.Rows.Clear();

      MethodInfo selectMethod = GetSelectMethod();
        
        // alreadyFetchedAlready is the count passed as the second chunk option; fetchedRows is the
        // total the table would hold if every chunk came back full.
        int alreadyFetchedAlready = 0;
        int currentChunkSize = initialQueryChunkSize;
        bool isCompleted = false;
        int fetchedRows = 0;
        int requestsSent = 0;

        do 
        {
          requestsSent++;
          // Example with an initial size of 100: request 1 passes (100, 0) and expects 100 rows in
          // total. If 100 arrive, the count becomes 100 and the callback may choose 50, so request
          // 2 passes (50, 100) and expects 150.
          fetchedRows += currentChunkSize;

        ElredorQueryOptions chunkOptions = new ElredorQueryOptions(currentChunkSize, alreadyFetchedAlready, queryOptions.OrderByFields);

        try { 
          selectMethod.Invoke(activityHandler, new Object[] {condition, chunkOptions, destination});
        }
        catch (TargetInvocationException e) {
          // An abort after the first request ends the loop quietly, and AfterFilled still fires
          // with the rows already loaded; an abort on the first request is rethrown.
          if (e.InnerException is ElredorRequestAbortException && requestsSent > 1) {
            // Ignore, which can happen if running in async
            break;
          }
          
          throw e.InnerException;
        }

        // A short chunk means the data ran out: with 150 expected and 130 present, the loop ends
        // without calling the callback. Zero rows also end it.
        if (destination.Rows.Count > 0 && destination.Rows.Count == fetchedRows) {
          // Keep requesting more rows as long as they arrive
          if (alreadyFetchedAlready <= 0) {
            alreadyFetchedAlready = currentChunkSize;
          }
          else 
            alreadyFetchedAlready += currentChunkSize;
          
          // The callback can end the loop by setting isCompleted, and as an out parameter it must
          // always assign the next chunk size.
          queryChunkNotify(tag, ref isCompleted, out currentChunkSize);          
        }
        else {
          isCompleted = true;
        }
      } while(!isCompleted);
      
      if (afterFilled != null) {
        afterFilled(this, EventArgs.Empty);
      }      
    }
       
    /// <summary>
    /// Returns whatever the handler's populate method returns, cast to a row; the passed row is
    /// only its argument.
    /// </summary>
    public ElredorDataRow Populate(ElredorDataRow row) {
      if (activityHandler == null) 
        throw new ElredorSystemException("ActivityHandler not set when populating DataRow");
      
      if (row == null) 
        throw new ArgumentNullException("row");

      if (ElredorString.IsEmpty(this.populateCommand))
        throw new ElredorSystemException("Populate command not set when populating DataRow");
      
      try { 
      	return (ElredorDataRow) GetPopulateMethod().Invoke(activityHandler, new Object[] {row});
      }
      catch (TargetInvocationException e) {
        throw e.InnerException;
      }       
    }
    
    /// <summary>
    /// Calls the prepare method with the row and returns nothing, so any result must be written
    /// into the row by the handler.
    /// </summary>
    public void Prepare(ElredorDataRow row) {
      if (activityHandler == null) 
        throw new ElredorSystemException("ActivityHandler not set when preparing DataRow");
      
      if (row == null) 
        throw new ArgumentNullException("row");

      if (ElredorString.IsEmpty(this.prepareCommand))
        throw new ElredorSystemException("Prepare command not set when preparing DataRow");
      
      try { 
      	GetPrepareMethod().Invoke(activityHandler, new Object[] {row});
      }
      catch (TargetInvocationException e) {
        throw e.InnerException;
      }       
    }
    
    /// <summary>
    /// Reuses the select method with the row itself as the condition, filling a scratch table built
    /// from the row's columns, so the dataset is not touched.
    /// </summary>
    public void Get(ElredorDataRow row) {              
      if (activityHandler == null) 
        throw new ElredorSystemException("ActivityHandler not set when getting DataRow");
      
      if (row == null) 
        throw new ArgumentNullException("row");
      
      if (ElredorString.IsEmpty(this.selectCommand))
        throw new ElredorSystemException("Select command not set when getting DataRow");
      
      ElredorDataTable destination = row.Columns.CreateTable();
      
      try { 
        GetSelectMethod().Invoke(activityHandler, new Object[] {row, new ElredorQueryOptions(2, 0), destination});
      }
      catch (TargetInvocationException e) {
        throw e.InnerException;
      }
      
      // The options (2, 0) are sent, and exactly one row must come back: two or more throw, none
      // throws, and a single row is copied into the caller's row.
      if (destination.Count > 1)
        throw new ElredorSystemException("Retrieving more than one row getting DataRow using " + selectCommand);
      
      if (destination.Count == 0)
        throw new ElredorSystemException("No records found, DataRow using " + selectCommand);
      
      row.LoadDataRow(destination.Rows[0]);      
    }        
    
    /// <summary>
    /// Sends each changed row of the first table to the save method one at a time, in the order
    /// GetChanges returns them. The first failure stops the loop; rows before it were already sent,
    /// and later ones are not.
    /// </summary>
    public void Update()
    {
      if (activityHandler == null) 
        throw new ElredorSystemException("ActivityHandler not set when saving dataset");

      if (dataSet == null) 
        throw new ElredorSystemException("Dataset not set when saving dataset");
      
      if (dataSet.Tables.Count == 0) 
        throw new ElredorSystemException("Dataset contains zero tables when saving dataset");        
      
      if (ElredorString.IsEmpty(this.selectCommand))
        throw new ElredorSystemException("Select command not set when saving dataset");
            
      ArrayList rows = dataSet.Tables[0].GetChanges();
            
      MethodInfo saveMethod = GetSaveMethod();
      
      for (int i = 0; i < rows.Count; i++) {
        ElredorDataRow row = (ElredorDataRow) rows[i];
        
        try { 
          saveMethod.Invoke(activityHandler, new Object[] {row});
        }
        catch (TargetInvocationException e) {
          throw e.InnerException;
        }
      }
    }
    
    /// <summary>
    /// Searches the dataset's tables in order and stops at the first table whose FindRow succeeds;
    /// the match comes back through row.
    /// </summary>
    public bool FindRow(string identity, ref ElredorDataRow row) {
      foreach (ElredorDataTable table in this.dataSet.Tables) {
        if (table.FindRow(identity, ref row)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Uses Content serialization so the designer saves the collection's items into the instance
    /// created with the adapter, rather than replacing it.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public ElredorDataMemberAccessCollection DataMemberAccesses {
      get {		
        return dataMemberAccesses;
      }
    }    
  }
  
  /// <summary>
  /// Carries the condition row by reference, so handlers edit the same object the fill then sends.
  /// </summary>
  public class ElredorDeferredPopulateConditionEventArgs : EventArgs {
    private ElredorDataRow condition;
    
    public ElredorDeferredPopulateConditionEventArgs(ElredorDataRow condition) {
      this.condition = condition;
    }
    
    public ElredorDataRow Condition {
      get {
        return this.condition;
      }
    }
  }
}
