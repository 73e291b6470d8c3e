/*
 * Keeps the ElredorBinding objects of one control in a list and forwards the collection's binding
 * manager to each of them. When a binding is added or removed, the bound control is told about it
 * if it implements IElredorControlBindingChanges. Lookup and removal match on property name, and
 * they only consider bindings whose Control is this collection's control.
 */
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
   //
   // A ElredorBindingCollection instance encapsulate a collection of databinding between
   // a control and ElredorBindingList instances.
   //
   [TypeConverter("Weltador.Elredor.Windows.Forms.Design.ElredorBindingCollectionConverter,Weltador.Elredor.Windows.Forms.DataBinding.Design")]
   [DefaultProperty("Item")]
   public class ElredorBindingCollection : CollectionBase
   {
      Control control;
      ElredorBindingManager bindingManager;

      /// <summary>
      /// Bindings passed in here are stored and announced, but they get no binding manager until
      /// the BindingManager setter runs, which hands it to every binding already in the list.
      /// </summary>
      public ElredorBindingCollection(Control control, ElredorBinding[] bindings)
      {
         this.control = control;

         if (bindings != null)
         {
            for (int i = 0; i < bindings.Length; i++)
            {
               ElredorBinding binding = bindings[i];
               InnerList.Add(binding);
               NotifyBindingAdded(binding);
            }
         }
      }

      // --------------------- PUBLIC MEMBERS  -------------------
      
      public Control Control
      {
         get { return control; }
      }

      public void Add(ElredorBinding binding)
      {
         InnerList.Add(binding);
         // This can pass null while no manager has been set; the binding's SetControlHints,
         // ResetUIClue and UpdateUIDirty then do nothing.
         binding.BindingManager = bindingManager;
         NotifyBindingAdded(binding);
      }

      public ElredorBinding this[int index]
      {
         get { return (ElredorBinding)InnerList[index]; }
      }

      /// <summary>
      /// Returns the first binding whose Control is this collection's control and whose
      /// PropertyName matches exactly, or null when there is none.
      /// </summary>
      public ElredorBinding FindPropBinding(string propertyName)
      {
         ElredorBinding ret = null;
         foreach (ElredorBinding binding in this)
         {
            if (binding.Control == control && binding.PropertyName == propertyName)
            {
               ret = binding;
               break;
            }
         }
         return ret;
      }
      
      /// <summary>
      /// Only the first matching binding is removed; with no match the list stays unchanged and
      /// nobody is notified.
      /// </summary>
      public void Remove(string propertyName)
      {
         for (int i = 0; i < Count; i++)
         {
            ElredorBinding binding = this[i];
				
            if (binding.Control == control && binding.PropertyName == propertyName)
            {
               RemoveAt(i);
					// The notification comes after RemoveAt, so the control sees the binding
					// already gone from the list.
					NotifyBindingRemoved(binding);
               return;
            }
         }
      }

      // --------------------- INTERNAL MEMBERS  -------------------

      internal ElredorBindingManager BindingManager
      {
         set 
         { 
            bindingManager = value;
            foreach(ElredorBinding b in this)
            {
               b.BindingManager = bindingManager;
            }
         }
      }
      

      // --------------------- PRIVATE MEMBERS  -------------------

      private void NotifyBindingAdded(ElredorBinding binding)
      {
         // Controls that do not implement the interface are simply not notified.
         Interfaces.IElredorControlBindingChanges control = binding.Control as Interfaces.IElredorControlBindingChanges;
         if (control != null)
            control.BindingAdded(binding);
      }
		private void NotifyBindingRemoved(ElredorBinding binding)
		{
			Interfaces.IElredorControlBindingChanges control = binding.Control as Interfaces.IElredorControlBindingChanges;
			if (control != null)
				control.BindingRemoved(binding);
		}
   }
}
