using System;
using System.Windows.Forms;
using System.ComponentModel;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.DeferredPopulate;

namespace Weltador.Elredor.Windows.Forms
{
   //
   // A ElredorBinding instance encapsulate a databinding between
   // one control' property and one column in a ElredorBindingList.
   //
   [TypeConverter("Weltador.Elredor.Windows.Forms.Design.ElredorBindingConverter,Weltador.Elredor.Windows.Forms.DataBinding.Design")]
   public class ElredorBinding
   {
      enum PushPullState {None,Pushing,Pulling};

      Control control;                          // The control for the binding, i.e. the control that has the value.

      BindingContext bindingContext;            // For us to keep track of when the BindingContext of the control changes.
      CurrencyManager currencyManager;          // The currency manager for the control, which essentially contains a DataView.
      ElredorDataColumn dataColumn;                    // The exact column in the DataView that is bound to the control.
      ElredorBindingManager bindingManager;            // Our control's binding manager (for Control hints).

      string propertyName;                      // The name of the control property
      ElredorBindingListBase dataSource;            // The current data source object, which is a data row.
      string dataMember;                        // The column, (or table.column tuple) that is bound to the control.
      // This need not be the exact same databound column, as in case of tuple, the currencyManager might be bound to on table.

      PushPullState pushPullState = PushPullState.None;
      /// <summary>
      /// Set when the control's value differs from the data row and has not yet been pulled back.
      /// PullFromControl does nothing while this is false.
      /// </summary>
      bool uiDirty = false;
      Control oldParentControl;
      bool deferred;

      // events for this control
      // cashed for performance 
      EventDescriptor controlPropertyChangedEvent;
      PropertyDescriptor controlProperty;
      PropertyDescriptor controlPropertyIsNull;
      PropertyDescriptor controlPropertyIsValid;
      PropertyDescriptor controlPropertyInvalid;

      /// <summary>
      /// Updatable and Mandatory are pushed only for the control's default property. Otherwise a
      /// secondary binding on the same control would overwrite the states driven by its main
      /// column.
      /// </summary>
      bool defaultProperty = true;

      // Deferred population handling
      ElredorDeferredPopulateRequestMonitor deferredPopulateRequestMonitor;
      //
      // Constructs a ElredorBinding object.
      //
      public ElredorBinding(Control control,string propertyName,ElredorBindingListBase dataSource,string dataMember)
      {
         if (control == null)
         {
            throw new ArgumentNullException("control");
         }
         // An empty member is rejected with the same exception as null, because
         // RefreshCurrencyManager needs at least one segment to name the column.
         if (dataMember == null || dataMember.Length == 0)
         {
            throw new ArgumentNullException("dataMember");
         }
         this.control = control;
         this.propertyName = propertyName;
         this.dataSource = dataSource;
         this.dataMember = dataMember;

         // Listen to the BindingContextChanged event on the control, so
         // that we can bind to different data than what we started with
         control.BindingContextChanged+=new EventHandler(control_BindingContextChanged);

         //
         // Register event handlers with the data object
         //
         dataSource.ColumnChanged+=new ElredorColumnChangedEventHandler(dataSource_ColumnChanged);
         // Any change to the row at the current position re-pushes the value, even when the bound
         // column did not change, so derived states such as Updatable stay current.
         dataSource.RowChanged+=new ListChangedEventHandler(dataSource_RowChanged);
         dataSource.ListChanged+=new ListChangedEventHandler(dataSource_ListChanged);

         // The control can very well have a BindingContext at this point,
         // as in the case with Winforms Designer internals...
         if (control.BindingContext != null)
         {
            // Without this push the control would stay empty until its BindingContext changed,
            // because RefreshCurrencyManager only acts when the context differs from the cached
            // one.
            RefreshCurrencyManager();
         }
      }

      //
      // Constructs a ElredorBinding object.
      //
      public ElredorBinding(Control control,string propertyName,ElredorBindingListBase dataSource,string dataMember, ElredorDeferredPopulateRequestMonitor deferredPopulateRequestMonitor) : this(control, propertyName, dataSource, dataMember)
      {
         // Runs after the main constructor has wired everything, so setting the monitor turns
         // Deferred on before the first population request.
         DeferredPopulateRequestMonitor = deferredPopulateRequestMonitor;
      }

      // --------------------- PUBLIC MEMBERS  -------------------
      public bool UIDirty
      {
         get { return uiDirty; }
      }
      public Control Control
      {
         get { return control; }
      }

      public string PropertyName
      {
         get { return propertyName; }
      }

      public ElredorBindingListBase DataSource
      {
         get { return dataSource; }
      }

      public string DataMember
      {
         get { return dataMember; }
      }

      public ElredorDataColumn Column
      {
         get { return dataColumn; }
      }

      public bool Deferred
      {
         get { return deferred; }
         set
         {
            // Only the change from deferred to not deferred forces a push. Assigning the same
            // value again, or turning deferral on, changes nothing on screen.
            if (value == false && deferred == true)
            {
               // Force pushtocontrol
               deferred = value;
               // With an empty list there is no current row to read, so the control keeps its
               // value.
               if (currencyManager.Count > 0)
               {
                  ElredorAttributeInfo attrInfo = dataColumn.GetAttributeInfo((ElredorDataRow)currencyManager.Current) as ElredorAttributeInfo;
                  PushToControl();
               }
            }
            deferred = value;
         }
      }

      public ElredorDeferredPopulateRequestMonitor DeferredPopulateRequestMonitor
      {
         get { return deferredPopulateRequestMonitor; }
         set
         {
            if (value != null)
            {
               deferredPopulateRequestMonitor = value;
               this.Deferred = true;
               if (deferredPopulateRequestMonitor.Control is Control)
               {
                  Type controlType = deferredPopulateRequestMonitor.Control.GetType();
                  // The monitor's property must have a matching "<Property>Changed" event. Without
                  // one the monitor is dropped, but Deferred stays true.
                  System.Reflection.EventInfo controlEventInfo = controlType.GetEvent(deferredPopulateRequestMonitor.PropertyName + "Changed");
                  if (controlEventInfo == default(System.Reflection.EventInfo))
                     deferredPopulateRequestMonitor = null;
                  else
                     controlEventInfo.AddEventHandler(deferredPopulateRequestMonitor.Control, new EventHandler(DeferredPopulateRequestMonitorChanged));
               }
            }
         }
      }

      //
      // This event is raised when the control's BindingContext is changed.
      // (Unlikely, but possible...)
      //
      void control_BindingContextChanged(object sender,EventArgs e)
      {
         RefreshCurrencyManager();
      }
         
      //
      // Find out what currency manager and what column we're bound to.
      //
      void RefreshCurrencyManager()
      {
         // Runs only when the context really changed, so repeated BindingContextChanged events for
         // the same context do no rewiring.
         if ((object)this.bindingContext != (object)control.BindingContext)
         {
            UnwireCurrencyManagerEvents();
            // This also removes the BindingContextChanged handler added in the constructor,
            // so it is added back here to keep seeing later context changes.
            UnWireControlMembers();
            control.BindingContextChanged+=new EventHandler(control_BindingContextChanged);

            if (control.BindingContext == null)
            {
               // With no context the old handlers stay removed and the cached context is kept, so
               // the binding stays inactive.
               return;
            }
            
            //
            // Find the column to bind to... We can either have a simple name, or
            // a tuple with table and column names, as in "Customer.CustomerNo"
            //

            string table = this.dataMember;
            string[] tableColumn = table.Split('.');
            string tableName = String.Empty;
            // Worked example: "Customer.Order.CustomerNo" gives tableName "Customer.Order" and
            // columnName "CustomerNo". A plain "CustomerNo" gives an empty tableName, which binds
            // to the list itself.
            string columnName = tableColumn[tableColumn.Length - 1];

            for (int i = 0; i < tableColumn.Length - 1; i++)
            {
               if (i > 0)
                  tableName += ".";
               tableName += tableColumn[i];
            }

            // The context is cached before it is used, so a nested BindingContextChanged raised
            // during the push below finds it equal and returns.
            this.bindingContext = control.BindingContext;
            currencyManager = (CurrencyManager)bindingContext[dataSource, tableName];

            //
            // Cache the column tuple
            //
            dataColumn = (ElredorDataColumn)currencyManager.GetItemProperties()[columnName];
            // Events are wired before the first push, so a position change raised during the push
            // is still handled.
            WireCurrencyManagerEvents();
            WireControlMembers();
            // Let control to process
            if (this.Control is Interfaces.IElredorControlBindingChanges)
               ((Interfaces.IElredorControlBindingChanges)Control).BindingRefreshed(this);
            
            if (Control is Interfaces.IElredorBoundMeta)
               defaultProperty = ((Interfaces.IElredorBoundMeta) Control).DefaultProperty == this.propertyName;

            // The column and the default-property flag must already be set here, because the push
            // reads both.
            PushToControl();
         }
      }


      void WireCurrencyManagerEvents()
      {
         //
         // Register event handlers with the currency manager.
         //
         if (currencyManager != null)
         {
            currencyManager.CurrentChanged+=new EventHandler(currencyManager_CurrentChanged);
            currencyManager.PositionChanged+=new EventHandler(currencyManager_PositionChanged);
         }
      }
      void UnwireCurrencyManagerEvents()
      {
         //
         // Unregister event handlers with the currency manager.
         //
         if (currencyManager != null)
         {
            currencyManager.CurrentChanged-=new EventHandler(currencyManager_CurrentChanged);
            currencyManager.PositionChanged-=new EventHandler(currencyManager_PositionChanged);
         }
      }

      void UnWireControlMembers()
      {
         if (control != null)
         {
            control.Validating-=new CancelEventHandler(control_Validating);
            control.Enter-=new EventHandler(control_Enter);
            control.ParentChanged -= new EventHandler(control_ParentChanged);
            control.BindingContextChanged-=new EventHandler(control_BindingContextChanged);
            if (controlPropertyChangedEvent != null)
               controlPropertyChangedEvent.RemoveEventHandler(control, new EventHandler(control_PropertyChanged));
         }
      }
      void WireControlMembers()
      {
         //
         // Register event handlers for the control.
         //
         control.Validating+=new CancelEventHandler(control_Validating);
         control.Enter+=new EventHandler(control_Enter);
         control.ParentChanged += new EventHandler(control_ParentChanged);

         // Simulate an event from the control.
         control_ParentChanged(control, EventArgs.Empty);

         controlPropertyChangedEvent = null;
         // A Referent property binds to the FwReferentChanged event, which the Usability Designer needs
         if (propertyName == "Referent")
            controlPropertyChangedEvent = TypeDescriptor.GetEvents(control)["FwReferentChanged"];
         // The generic "<Property>Changed" event is used only when no FwReferentChanged event was
         // found. If no event exists at all, the control is treated as always dirty after each
         // push or pull.
         if (controlPropertyChangedEvent == null)
            controlPropertyChangedEvent = TypeDescriptor.GetEvents(control)[propertyName+"Changed"];

         if (controlPropertyChangedEvent != null)
            controlPropertyChangedEvent.AddEventHandler(control, new EventHandler(control_PropertyChanged));

         // Find the events on the control for detection property changes.
         controlProperty = TypeDescriptor.GetProperties(control)[propertyName];
         // Optional companion properties follow a naming scheme: "<Property>IsNull",
         // "<Property>IsValid" and "Invalid<Property>". Each one is null when the control lacks
         // it.
         controlPropertyIsNull = TypeDescriptor.GetProperties(control)[propertyName+"IsNull"];
         controlPropertyIsValid = TypeDescriptor.GetProperties(control)[propertyName+"IsValid"];
         controlPropertyInvalid = TypeDescriptor.GetProperties(control)["Invalid"+propertyName];
      }
      
      void dataSource_ColumnChanged(Object sender,ElredorColumnChangedEventArgs e)
      {  

         // Only a change to this binding's column in the current row counts. Edits to other rows
         // or columns do not re-push.
         if (currencyManager != null && e.Index == currencyManager.Position && e.Column == dataColumn)
         {
            PushToControl();
         }
      }

      void dataSource_RowChanged(Object sender, ListChangedEventArgs e)
      {
         if ((currencyManager != null) && (e.NewIndex == currencyManager.Position))
         {
            PushToControl();
         }
      }

      void dataSource_ListChanged(Object sender,ListChangedEventArgs e)
      {
         if (e.ListChangedType == ListChangedType.Reset)
         {
            // A list reset discards pending screen edits without pulling them.
            uiDirty = false;
            UpdateUIDirty();
         }
      }
      

      void currencyManager_CurrentChanged(object sender, EventArgs e)
      {
         PushToControl();
      }
      void currencyManager_PositionChanged(object sender, System.EventArgs e)
      {
         PushToControl();
      }

      void control_Validating(object sender, CancelEventArgs e)
      {
         PullFromControl();
      }

      void control_PropertyChanged(object sender,System.EventArgs e)
      {
         // Outside a push or pull, a change marks the control dirty. During a push or pull, a
         // change clears the dirty state instead. The toggle only fires when the state must
         // actually flip.
         if (pushPullState == PushPullState.None && uiDirty == false ||
            pushPullState != PushPullState.None && uiDirty == true)
         {
            uiDirty = !uiDirty;
            UpdateUIDirty();
         }

         ResetUIClue(Control, IsNullPropertyValue);
      }

      void control_Enter(object sender, System.EventArgs e)
      {
         // A dispose check is required here as this might happen when use passes alt+F4 to close a page with an open window
         if (!Control.IsDisposed)
         {
            uiDirty = false;
            UpdateUIDirty();
         }
      }

      void control_ParentChanged(object sender, EventArgs e)
      {
         //
         // ReadOnlyChanged on the parent control might mean an update to the controls Updatable. Be sure
         // to register a ReadOnlyChanged event and use it to reevaluate the updatable state of the control.
         //
         if (oldParentControl != null)
         {
            EventDescriptor oldReadOnlyChangedEvent = TypeDescriptor.GetEvents(oldParentControl)["ReadOnlyChanged"];
            if (oldReadOnlyChangedEvent != null)
            {
               // The handler is removed from the old parent before one is added to the new parent,
               // so a control moved between containers never listens to two parents.
               oldReadOnlyChangedEvent.RemoveEventHandler(oldParentControl, new EventHandler(parent_ReadOnlyChanged));
            }
         }

         if (control.Parent != null)
         {
            EventDescriptor readOnlyChangedEvent = TypeDescriptor.GetEvents(control.Parent)["ReadOnlyChanged"];
            if (readOnlyChangedEvent != null)
            {
               readOnlyChangedEvent.AddEventHandler(control.Parent, new EventHandler(parent_ReadOnlyChanged));
            }
         }

         oldParentControl = control.Parent;
      }

      void parent_ReadOnlyChanged(object sender, EventArgs e)
      {
         // Position is -1 when the list has no current row.
         if (currencyManager.Position >= 0)
         {
            PushUpdatable(dataColumn.GetAttributeInfo((ElredorDataRow)currencyManager.Current));
         }
      }

      void DeferredPopulateRequestMonitorChanged(object sender, EventArgs eventArgs)
      {
         if (!deferredPopulateRequestMonitor.CurrentlyDeferred && currencyManager.Count > 0)
         {
            dataColumn.GetAttributeInfo((ElredorDataRow)currencyManager.Current);
            PushToControl();
         }
      }

      void PushUpdatable(ElredorAttributeInfo attrInfo)
      {
         if (defaultProperty && control is Interfaces.IElredorUpdatable)
         {
            bool updatable = true;
            // Every updatable ancestor can lock the control. One non-updatable container anywhere
            // up the chain makes the control read-only.
            for (Control parent = this.Control.Parent; parent != null; parent = parent.Parent)
            {
               Interfaces.IElredorUpdatable updatableParent = parent as Interfaces.IElredorUpdatable;
               if (updatableParent != null)
               {
                  updatable = updatable && updatableParent.Updatable;
               }
            }

            Interfaces.IElredorUpdatable updatableControl = (Interfaces.IElredorUpdatable) control;

            if (updatableControl.AutoHandleUpdatable)
            {
               // The updatability of a reference is derived from all of its mirror columns, not
               // from the reference's own attribute info.
               if (dataColumn.Type == ElredorAttributeType.Reference)
               {
                  for (int i = 0; i < dataColumn.ReferenceMirrorColumns.Count; i++)
                  {
                     ElredorDataColumn mirrorColumn = dataSource.Current.Columns[dataColumn.ReferenceMirrorColumns[i].MirrorAttributeName];
                     updatable = updatable && mirrorColumn.GetAttributeInfo(dataSource.Current).Updatable;
                  }
               }
               else
               {
                  updatable = updatable && attrInfo.Updatable;
               }
               updatableControl.Updatable = updatable;
            }
         }
      }
      // -------------- INTERNAL METHODS ------------- 

      internal void PushToControl()
      {
         pushPullState = PushPullState.Pushing;
         try
         {
            //
            // Pushing the value from dataset to the control
            //
            if (!IsBoundToAttribute || (Deferred && DeferredPopulateRequestMonitor != null && DeferredPopulateRequestMonitor.CurrentlyDeferred))
            {
               if (controlPropertyIsNull!=null)
               {
                  // IsNull will reset the property of the control
                  controlPropertyIsNull.SetValue(control,true);
               }
               else
               {
                  // Set the property to null
                  controlProperty.SetValue(control,null);
               }
               return;
            }

            ElredorAttributeInfo attrInfo = dataColumn.GetAttributeInfo((ElredorDataRow)currencyManager.Current) as ElredorAttributeInfo;

            // Controls that can display an invalid value receive the raw ElredorInvalidValue. Other
            // controls receive the inner value unwrapped.
            if (!attrInfo.IsValid && controlPropertyInvalid != null)
            {
               controlPropertyInvalid.SetValue(control, attrInfo.Value);
            }
            else
            {
               object val = attrInfo.IsValid == true ? attrInfo.Value : (attrInfo.Value as ElredorInvalidValue).Value;
               //
               // The dataset value could be DBNull.Value or DBNull.Text
               // if it hasn't been given any value yet, meaning that there
               // really is no value for the control. Since the property
               // could be of a non-nullable type, we need to reset the
               // controls property value in another way.
               //

               if (((val == null) || (val is System.DBNull)) && controlPropertyIsNull!=null)
               {
                  controlPropertyIsNull.SetValue(control,true);
               }
               else
               {
                  try
                  {
                     object control_val = controlProperty.GetValue(control);
                     object db_val = ConvertToControlPropertyType(val);

                     // Only update if the value has changed
                     if ((control_val == null && db_val != null) || (control_val != null && !control_val.Equals(db_val)))
                     {
                        controlProperty.SetValue(control,db_val);
                     }
                     
                  }
                  catch (Exception e)
                  {
                     if (val == null)
                     {
                        // A conversion or assignment failure on a null value means the control's
                        // property type cannot hold null. The message names the attribute and the
                        // control type.
                        throw new ElredorSystemException("Attribute " + dataColumn.Name + " is NULL which is not supported by (" + control.GetType().ToString() + ")", e);
                     }
                     else
                     {
                        throw;
                     }
                  }

                  // Just make sure that IsValid is synced after we're done pushing the value
                  if (controlPropertyIsValid != null && controlPropertyInvalid == null)
                  {
                     controlPropertyIsValid.SetValue(control,attrInfo.IsValid);
                  }

               }
            }
            //
            // Push Updatable state
            //
            PushUpdatable(attrInfo);
            //
            // Push Mandatory state
            //
            if (defaultProperty && this.control is Interfaces.IElredorMandatory)
            {
               Interfaces.IElredorMandatory mandatoryControl = (Interfaces.IElredorMandatory)control;
               mandatoryControl.Mandatory = attrInfo.Mandatory;
            }
            SetControlHints(control, attrInfo);
         }
         catch (Exception e)
         {
            throw new ElredorSystemException("Unable to push value to " + control.Name, e);
         }
         finally
         {
            pushPullState = PushPullState.None;
            // After a push, the control counts as clean if change events can track it. Without
            // such an event it must always be pulled on Validating.
            uiDirty = (controlPropertyChangedEvent == null);
         }
      }

      internal void PullFromControl()
      {
         //
         // Pull the value from the control to the databound data object.
         //
         if (!uiDirty || pushPullState != PushPullState.None || !IsBoundToAttribute)
            return;

         pushPullState = PushPullState.Pulling;
         try
         {
            if (currencyManager.Count > 0)
            {
               object val;
               // The control's own invalid value takes priority over IsNull and the plain
               // property.
               if (controlPropertyInvalid != null && controlPropertyIsValid != null && (bool)controlPropertyIsValid.GetValue(control) == false)
               {
                  val = controlPropertyInvalid.GetValue(control);
               }
               else if (controlPropertyIsNull != null && (bool)controlPropertyIsNull.GetValue(control) == true)
               {
                  // A control reporting IsNull stores DBNull in the row, not the property's
                  // default value.
                  val = System.DBNull.Value;
               } 
               else
               {
                  val = controlProperty.GetValue(control);
               }

               try
               {
                  // Call SetValue to validate the new value
                  dataColumn.SetValue(currencyManager.Current, val);
               }
               catch (ElredorValidationException ve)
               {
                  // A value that fails validation is still stored, wrapped together with its
                  // message, so the user's input is kept and can be pushed back as invalid.
                  ElredorInvalidValue invalidValue = new ElredorInvalidValue(val, ve.Message);
                  dataColumn.SetValue(currencyManager.Current, invalidValue);
               }

               // Push control hints to control
               ElredorAttributeInfo attrInfo = dataColumn.GetAttributeInfo((ElredorDataRow)currencyManager.Current);
               SetControlHints(control, attrInfo);
            }
         }
         catch (Exception ex)
         {
            // Failures are shown to the user rather than thrown, because the pull runs inside
            // Validating.
            ElredorException.Show("Failed to update dataset with control value", ex);
         }
         finally
         {
            pushPullState = PushPullState.None;
            uiDirty = (controlPropertyChangedEvent == null);
         }
      }
      // -------------- PRIVATE METHODS ------------- 

      private object ConvertToControlPropertyType(object value)
      {
         // Text and reference columns are passed through unchanged. Other values are converted
         // only when their type does not already fit the property, for example a decimal to an int
         // property.
         if (dataColumn.Type != ElredorAttributeType.Text &&
            dataColumn.Type != ElredorAttributeType.Reference &&
            value != null && 
            !controlProperty.PropertyType.IsAssignableFrom(value.GetType()))
            return Convert.ChangeType(value, controlProperty.PropertyType);
         else
            return value;
      }
      
      private bool IsInvalidValue(object value)
      {
         return false;
      }

      private bool IsValidBinding
      {
         get
         {
            return (this.controlProperty != null && this.dataColumn != null);
         }
      }

      //
      // Booleans for optimizing the databinding
      //

      private	bool IsBoundToAttribute
      {
         // Position -1 means no current row.
         get { return this.IsValidBinding && currencyManager != null && currencyManager.Position != -1; }
      }


      private bool IsNullPropertyValue
      {
         get
         {
            object value = null;

            if (this.controlProperty != null)
            {
               if (this.controlProperty.PropertyType ==  typeof(String) ||
                  this.controlProperty.PropertyType ==  typeof(Int32))
               {
                  // For string and int properties, IsNull decides emptiness when the control
                  // offers it.
                  if (controlPropertyIsNull != null)
                     return (bool)controlPropertyIsNull.GetValue(control);
                  
               }
               value = this.controlProperty.GetValue(this.control);
            }
            if (value == null || value.Equals(System.DBNull.Value))
               return true;
            if (value is String)
               return ((string)value).Trim().Length == 0;
            
            return controlPropertyIsNull != null && (bool)controlPropertyIsNull.GetValue(control);
         }
      }

      internal ElredorBindingManager BindingManager
      {
         set { bindingManager = value; }
      }

      private void SetControlHints(System.Windows.Forms.Control control, ElredorAttributeInfo attributeInfo)
      {
         if (bindingManager != null)
            bindingManager.SetControlHints(control, attributeInfo);
      }

      private void ResetUIClue(System.Windows.Forms.Control control, bool emptyValue)
      {
         if (bindingManager != null)
            bindingManager.ResetUIClue(control, emptyValue);
      }

      void UpdateUIDirty()
      {
         if (bindingManager != null)
            bindingManager.UpdateUIDirty(Control, uiDirty);
      }
   }
}
