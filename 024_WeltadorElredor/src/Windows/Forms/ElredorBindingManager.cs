/*
 * Provides an ElredorBindings property to every Control on a design surface and stores each
 * control's ElredorBindingCollection in a table keyed by the control. Static lookups such as
 * GetMeta and GetDefaultBinding start from a control and walk its parents to the nearest
 * IElredorBindingContainer holding a manager, then read that manager's table. For edit tracking,
 * InitiateUIDirtyHandler wires each control in a subtree that exposes a UIDirtyChanged event.
 * Their Enter and UIDirtyChanged events set the current control and the dirty flag, and
 * EndCurrentEdit pulls the current control's values back through its bindings. Managers built with
 * the parameterless constructor are also remembered per thread so they can be disposed together.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System.Collections.Generic;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Extender provider that gives every control a design-time ElredorBindings property; the
   /// collections are kept per control in the bindings table, keyed by the control itself.
   /// </summary>
   [ProvideProperty("ElredorBindings", typeof(Control))]
   public class ElredorBindingManager : Component, IExtenderProvider
   {
      /// <summary>
      /// Created on the first SetControlHints call outside design mode; until then ResetUIClue does
      /// nothing.
      /// </summary>
      private ElredorUIClueManager UIClueManager;
      /// <summary>
      /// The control that last got focus or last reported a dirty change, and the one
      /// EndCurrentEdit pulls values from.
      /// </summary>
      private Control currentControl;
      private bool uiDirty;
      private Hashtable bindings = new Hashtable();
      /// <summary>
      /// Controls that got the UIDirtyChanged handler, kept so ReleseEditEvents can detach the
      /// handler and empty the list.
      /// </summary>
      private ArrayList currentlyWired = new ArrayList();
      /// <summary>
      /// Each handler is created once so that later removal is given the same delegate instance
      /// that was added.
      /// </summary>
      private EventHandler controlEnterHandler;
      private EventHandler controlUIDirtyChangedHandler;

      /// <summary>
      /// Each thread has its own list. Weak references let managers be collected even while they
      /// are listed here.
      /// </summary>
      [ThreadStatic]
      private static List<WeakReference> cachedBindingManagers;

      public ElredorBindingManager()
      {
         ElredorBindingManagerConstructor();

         // A ThreadStatic field starts out null on every thread, so the list is created lazily
         // here rather than by an initializer.
         if (cachedBindingManagers == null)
         {
            cachedBindingManagers = new List<WeakReference>();
         }

         cachedBindingManagers.Add(new WeakReference(this));
      }

      public ElredorBindingManager(IContainer container) : base()
      {
         ElredorBindingManagerConstructor();
         if (container == null)
         {
            throw new System.ArgumentNullException("container");
         }
         // This constructor does not enter the manager in the per-thread list. The container takes
         // it over and disposes it with its other components.
         container.Add(this);
      }

      private void ElredorBindingManagerConstructor()
      {
         controlEnterHandler = new EventHandler(control_Enter);
         controlUIDirtyChangedHandler = new EventHandler(control_UIDirtyChanged);
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      public static void DisposeCachedBindingManagers(bool disposing)
      {
         if (cachedBindingManagers == null)
         {
            return;
         }
         // Only the calling thread's list is visited. References whose manager has already been
         // collected are skipped, and the list is emptied afterwards.
         foreach (WeakReference weakReference in cachedBindingManagers)
         {
            ElredorBindingManager elredorBindingManager = weakReference.Target as ElredorBindingManager;
            if (elredorBindingManager != null)
            {
               elredorBindingManager.Dispose(disposing);
               weakReference.Target = null;
            }
         }

         cachedBindingManagers.Clear();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Clearing the current control makes a later EndCurrentEdit do nothing.
            currentControl = null;
         }
         base.Dispose(disposing);
      }

      public bool UIDirty
      {
         get { return uiDirty; }
      }

      public ICollection AllBindings
      {
         // Holds one collection for every control ever passed to GetElredorBindings, including
         // empty ones created by lookups.
         get { return bindings.Values; }
      }

      public event EventHandler UIDirtyChanged;

      public static ElredorBindingCollection GetBindings(Control control)
      {
         ElredorBindingManager bindingManager = null;
         Control bindingContainer = null;

         if (GetBindingManager(control, ref bindingManager, ref bindingContainer) == false)
         {
            // With no manager among the parents, the collection is stored nowhere, so changes to
            // it are not kept.
            return new ElredorBindingCollection(control, null); // Just creates a temporary binding collection
         }

         return bindingManager.GetElredorBindings(control);
      }

      public static ElredorBinding GetBinding(Control control, string property)
      {
         ElredorBindingCollection bindingCollection = GetBindings(control);
         return bindingCollection.FindPropBinding(property);
      }

      public static ElredorDataColumn GetMeta(Control control)
      {
         return GetMeta(control, false);
      }

      public static ElredorBinding GetDefaultBinding(Control control)
      {
         return GetDefaultBinding(control, false);
      }

      public static ElredorBinding GetDefaultBinding(Control control, bool compound)
      {
         ElredorBindingManager bindingManager = null;
         Control bindingContainer = null;

         if (!GetBindingManager(control, ref bindingManager, ref bindingContainer))
         {
            return null;
         }

         if (compound)
         {
            // With compound, the search moves up from the control to the first ancestor below the
            // container that has bindings.
            control = GetFirstBounded(control, bindingManager, bindingContainer);
            if (control == null)
            {
               return null;
            }
         }

         ElredorBindingCollection bindingCollection = bindingManager.GetElredorBindings(control);
         // A single binding is taken as the default whatever property it is bound to. Otherwise
         // the binding on the control's default property is looked up.
         if (bindingCollection.Count == 1)
         {
            return bindingCollection[0];
         }

         string defaultProperty = GetDefaultProperty(control);
         if (defaultProperty != null)
         {
            return GetDefaultBinding(control, defaultProperty, false);
         }

         return null;
      }

      public static ElredorDataColumn GetMeta(Control control, bool compound)
      {
         ElredorBindingManager bindingManager = null;
         Control bindingContainer = null;

         if (!GetBindingManager(control, ref bindingManager, ref bindingContainer))
         {
            return null;
         }

         if (compound)
         {
            control = GetFirstBounded(control, bindingManager, bindingContainer);
            if (control == null)
            {
               return null;
            }
         }

         // Same lookup as GetDefaultBinding above, but it returns the bound column instead of the
         // binding.
         ElredorBindingCollection bindingCollection = bindingManager.GetElredorBindings(control);
         if (bindingCollection.Count == 1)
         {
            return bindingCollection[0].Column;
         }

         string defaultProperty = GetDefaultProperty(control);
         if (defaultProperty != null)
         {
            return GetMeta(control, defaultProperty, false);
         }

         return null;
      }

      public static ElredorDataColumn GetMeta(Control control, string property)
      {
         return GetMeta(control, property, false);
      }

      public static ElredorDataColumn GetMeta(Control control, string property, bool compound)
      {
         ElredorBindingManager bindingManager = null;
         Control bindingContainer = null;

         if (!GetBindingManager(control, ref bindingManager, ref bindingContainer))
         {
            return null;
         }

         if (compound)
         {
            control = GetFirstBounded(control, bindingManager, bindingContainer);
            if (control == null)
            {
               return null;
            }
         }

         ElredorBindingCollection bindingCollection = bindingManager.GetElredorBindings(control);
         // Looks up the binding for the named property on the control, or on its first bound
         // ancestor when compound is set.
         ElredorBinding binding = bindingCollection.FindPropBinding(property);
         if (binding != null)
         {
            return binding.Column;
         }

         return null;
      }

      public static ElredorBinding GetDefaultBinding(Control control, string property, bool compound)
      {
         ElredorBindingManager bindingManager = null;
         Control bindingContainer = null;

         if (!GetBindingManager(control, ref bindingManager, ref bindingContainer))
         {
            return null;
         }

         if (compound)
         {
            control = GetFirstBounded(control, bindingManager, bindingContainer);
            if (control == null)
            {
               return null;
            }
         }

         ElredorBindingCollection bindingCollection = bindingManager.GetElredorBindings(control);
         ElredorBinding binding = bindingCollection.FindPropBinding(property);
         if (binding != null)
         {
            return binding;
         }

         return null;
      }

      public void InitiateUIDirtyHandler(Control parent, EventHandler UIDirtyChanged)
      {
         // The handler is attached before wiring, then every control in the parent's subtree that
         // has a UIDirtyChanged event is wired.
         this.UIDirtyChanged += UIDirtyChanged;
         WireEditEvents(parent);
      }

      public void UnSubscribeUIDirtyHandler(EventHandler UIDirtyChanged)
      {
         this.UIDirtyChanged -= UIDirtyChanged;
      }

      public void EndCurrentEdit()
      {
         // Nothing is pulled unless a control is current and has reported itself dirty.
         if (currentControl != null && uiDirty)
         {
            ElredorBindingCollection bindingCollection = GetElredorBindings(currentControl);
            if (bindingCollection.Count > 0)
            {
               foreach (ElredorBinding binding in bindingCollection)
               {
                  binding.PullFromControl();
               }

               // After every binding has pulled its value, a control that is also an
               // IEditableObject is told to end its edit.
               if (currentControl is IEditableObject)
               {
                  ((IEditableObject)currentControl).EndEdit();
               }
            }
            // The flag is cleared even when the control has no bindings, and UIDirtyChanged is not
            // raised for this reset.
            uiDirty = false;
         }
      }

      static string GetDefaultProperty(Control control)
      {
         // A control's own IElredorBoundMeta default wins over a DefaultPropertyAttribute, and
         // String.Empty is returned when it has neither.
         IElredorBoundMeta iElredorBoundMeta = control as IElredorBoundMeta;
         if (iElredorBoundMeta != null)
         {
            return iElredorBoundMeta.DefaultProperty;
         }

         // Using GetAttributes to really check for an implemented attribute. Using DefaultProperty attribute can (and is) misleading from GetTypeDescriptor.
         AttributeCollection attributeCollection = TypeDescriptor.GetAttributes(control);
         DefaultPropertyAttribute defaultProperty = attributeCollection[typeof(DefaultPropertyAttribute)] as DefaultPropertyAttribute;
         if (defaultProperty != null)
         {
            return defaultProperty.Name;
         }

         return String.Empty;
      }

      /// <summary>
      /// Returns the nearest ancestor that implements IElredorBindingContainer and actually holds an
      /// ElredorBindingManager. A container whose manager is null or another type is skipped and the
      /// search goes on upward.
      /// </summary>
      static bool GetBindingManager(Control control, ref ElredorBindingManager bindingManager, ref Control bindingContainer)
      {
         // The search starts at the parent, so a control is never its own binding container.
         bindingContainer = control.Parent;
         while (bindingContainer != null)
         {
            if (bindingContainer is IElredorBindingContainer)
            {
               bindingManager = ((IElredorBindingContainer)bindingContainer).ElredorBindingManager as ElredorBindingManager;
               if (bindingManager != null)
               {
                  return true;
               }
            }
            bindingContainer = bindingContainer.Parent;
         }
         // Reset so a failed search leaves the caller with no container.
         bindingContainer = null;
         return false;
      }

      static Control GetFirstBounded(Control control, ElredorBindingManager bindingManager, Control bindingContainer)
      {
         if (bindingManager != null && bindingContainer != null)
         {
            // The control itself is probed first. The container ends the walk and is never probed.
            while (control != null && control != bindingContainer)
            {
               // Each probe goes through GetElredorBindings, which adds an empty collection for every
               // control it inspects.
               if (bindingManager.GetElredorBindings(control).Count > 0)
               {
                  return control;
               }
               control = control.Parent;
            }
         }
         return null;
      }

      void WireEditEvents(Control control)
      {
         // Wiring is decided by reflection on an event named UIDirtyChanged, and only such
         // controls also get the Enter handler.
         EventInfo eventInfo = control.GetType().GetEvent("UIDirtyChanged");
         if (eventInfo != null)
         {
            control.Enter += this.controlEnterHandler;
            eventInfo.AddEventHandler(control, this.controlUIDirtyChangedHandler);
            this.currentlyWired.Add(control);
         }

         // Recursion goes through all nested children, so controls inside panels or group boxes
         // are wired too.
         foreach (Control childControl in control.Controls)
         {
            WireEditEvents(childControl);
         }
      }

      void ReleseEditEvents()
      {
         // Only the UIDirtyChanged handler is removed here.
         foreach (object objWired in this.currentlyWired)
         {
            Control control = (Control)objWired;
            EventInfo ei = control.GetType().GetEvent("UIDirtyChanged");
            if (ei != null)
            {
               ei.RemoveEventHandler(control, this.controlUIDirtyChangedHandler);
            }
         }
         this.currentlyWired.Clear();
      }

      void control_Enter(object sender, EventArgs e)
      {
         Control control = (Control)sender;
         // Entering a control makes it current and resets the dirty flag to false, so a dirty
         // state left by the previous control is no longer seen by EndCurrentEdit.
         this.UpdateUIDirty(control, false);
      }

      void control_UIDirtyChanged(object sender, EventArgs e)
      {
         Control control = (Control)sender;
         // The new state is read from the control's UIDirty property through TypeDescriptor. A
         // control that raises the event without that property throws, and the value must be a
         // bool.
         PropertyDescriptor pd = TypeDescriptor.GetProperties(control)["UIDirty"];
         if (pd == null)
         {
            throw new Weltador.Elredor.ElredorSystemException(control.Name + " implements no UIDirty property. This property must exist when sending UIDirtyChanged events");
         }
         UpdateUIDirty(control, (bool)pd.GetValue(control));
      }

      [DefaultValue(null),
      ParenthesizePropertyName(true)]
      public ElredorBindingCollection GetElredorBindings(Control control)
      {
         // A control with no entry gets an empty collection, which is stored at once so later
         // calls return the same instance.
         ElredorBindingCollection elredorBindings = (ElredorBindingCollection)bindings[control];
         if (elredorBindings == null)
         {
            elredorBindings = new ElredorBindingCollection(control, null);
            bindings.Add(control, elredorBindings);
         }

         // check if calling is from GeneratedCodeSerializer
         if (elredorBindings != null && elredorBindings.Count == 0)
         {
            // When the collection is empty and any caller on the stack is declared in a type whose
            // direct base is CodeDomSerializer, null is returned. Together with
            // DefaultValue(null), this keeps the designer from serializing empty collections. The
            // empty collection still stays in the table.
            StackTrace trace = new StackTrace();
            for (int i = 0; i < trace.FrameCount; i++)
            {
               MethodBase m = trace.GetFrame(i).GetMethod();
               if (m.DeclaringType.BaseType == typeof(CodeDomSerializer))
                  return null;
            }
         }

         return elredorBindings;
      }

      public void SetElredorBindings(Control control, ElredorBindingCollection value)
      {
         // A null value removes the control's entry. A non-null one replaces it and is tied back
         // to this manager through its BindingManager property.
         if (value != null)
         {
            bindings[control] = value;
            value.BindingManager = this;
         }
         else
         {
            bindings.Remove(control);
         }
      }

      internal void SetControlHints(Control control, ElredorAttributeInfo attributeInfo)
      {
         // No hints are applied on a design surface.
         if (!this.DesignMode)
         {
            if (UIClueManager == null)
            {
               UIClueManager = new ElredorUIClueManager();
            }
            UIClueManager.SetControlHints(control, attributeInfo);
         }
      }

      internal void ResetUIClue(Control control, bool emptyValue)
      {
         if (UIClueManager != null)
         {
            UIClueManager.ResetUIClue(control, emptyValue);
         }
      }

      internal void UpdateUIDirty(Control control, bool dirty)
      {
         // The current control is set on every report, whether or not the dirty state changes.
         if (!Object.ReferenceEquals(control, currentControl))
         {
            currentControl = control;
         }
         // UIDirtyChanged is raised only on a real change. Example: with the flag false, a report
         // of true sets it and raises the event, and a second report of true raises nothing.
         if (uiDirty != dirty)
         {
            uiDirty = dirty;
            if (UIDirtyChanged != null)
               UIDirtyChanged(this, EventArgs.Empty);
         }
      }

      public bool CanExtend(object extendee)
      {
         // Any control can take the ElredorBindings property.
         return extendee is Control;
      }
   }
}
