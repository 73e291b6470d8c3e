/*
 * Wraps a binding list in the CurrencyManager that a BindingContext supplies for it, and exposes
 * position, count and removal to callers and subclasses. The manager is resolved only once both
 * the list and the context are set, whichever of BindingList or SetBindingContext is called last.
 * Its PositionChanged is relayed as this component's own event, with the component as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Feature
{
    public abstract class ElredorDataTableCursorBase : Component
    {
        private CurrencyManager currencyManager;
        private ElredorBindingListBase bindingList;
        private BindingContext bc;

        public event EventHandler PositionChanged;

        public ElredorBindingListBase BindingList
        {
            get { return bindingList; }
            set
            {
                bindingList = value;
                // Without a context the manager stays unset until SetBindingContext resolves it.
                if (bc != null)
                {
                    currencyManager = (CurrencyManager)bc[bindingList];
                    currencyManager.PositionChanged += this.HandlePositionChanged;
                }
            }
        }


        public void SetBindingContext(BindingContext bc)
        {
            this.bc = bc;

            // Covers the order where the list was assigned before the context.
            if (bindingList != null)
            {
                currencyManager = (CurrencyManager)bc[bindingList];
                currencyManager.PositionChanged += this.HandlePositionChanged;
            }
        }


        private void HandlePositionChanged(object sender, EventArgs e)
        {
            if (PositionChanged != null)
            {
                PositionChanged(this, e);
            }
        }

        protected CurrencyManager CurrencyManager
        {
            get { return currencyManager; }
        }

        /// <summary>
        /// Needs a resolved manager, so both the list and the context must be set first.
        /// </summary>
        public void RemoveAt(int index)
        {
            currencyManager.RemoveAt(index);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Position
        {
             get { return currencyManager.Position; }
             set {
                       // Assignments are ignored until a manager exists.
                       if (currencyManager != null) {
                           currencyManager.Position = value;
                       }
             }
        }

        [Browsable(false)]
        public int Count
        {
            // Counts the items in the manager's list, which is the bound list.
            get { return CurrencyManager.List.Count; }
        }

    }
}
