/*
 * Provides the shared base for design-model metadata nodes: an id and display name, a parent link,
 * an ordered child list, display orders and a visibility flag. AddChild and CloneChildren are how
 * children get their Parent set. CompareTo orders nodes for display, and ExecuteWritebackType maps
 * the write-back type to and from its stored text for subclasses that serialize it.
 */
using System; 
using System.Collections.Generic;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;
namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{

    public abstract class MetaDataItem
    {
        public abstract MetaDataItem Clone(); 
        /// <summary>
        /// Public and mutable; adding to it directly skips setting Parent, which AddChild and
        /// CloneChildren do.
        /// </summary>
        public List<MetaDataItem> Children = new List<MetaDataItem>(); 
        protected MetaDataItem()
        {
            // Only the parameterless constructor sets both orders to -1; the named constructors
            // leave them at 0, and this one leaves Visible false.
            DisplayOrder = -1;
            WbDisplayOrder = -1;
        }
        private bool visible;

        public virtual bool Visible { get { return this.visible; } set { this.visible = value; } }

        protected MetaDataItem(string name, string id)
        {
            this.id = id;
            ItemName = name;
            Parent = null;
            visible = true;
        }

        protected MetaDataItem(string name, string id, bool visible)
        {
            this.id = id;
            ItemName = name;
            Parent = null;
            this.visible = visible;
        }
        public MetaDataItem Parent { get; internal set; }

        public int DisplayOrder { get; set; }
        public int WbDisplayOrder { get; set; }

        private string id;
        public virtual string Id
        {
            get { return id; }
            protected set{ id = value; }
        }

        public virtual Datatype Type
        {
            get { return Datatype.TypeFolder; }
        }

        public string ItemName { get; set; }

        public string WritebackIdentity { get; set; }

        public bool HasChild(string childId)
        {
            foreach (MetaDataItem item in Children)
            {
                // Linear search by Id; only direct children are checked, not deeper levels.
                if (item.Id.Equals(childId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Appends a clone of every item in the given list with Parent set to this node; existing
        /// children are kept and nothing is deduplicated.
        /// </summary>
        public void CloneChildren(List<MetaDataItem> children)
        {
            foreach (MetaDataItem child in children)
            {
                MetaDataItem clone = child.Clone();
                clone.Parent = this;
                Children.Add(clone);
            }
        }

        public void AddChild(MetaDataItem child)
        {
            // A null child is ignored; duplicates are not checked, so adding the same node twice
            // lists it twice.
            if (child == null)
            {
                return;
            }

            Children.Add(child);
            child.Parent = this;
        }

        public virtual bool IsStructureItem()
        {
            return false;
        }

        public int CompareTo(object obj)
        {
            if (!(obj is MetaDataItem))
            {
                throw new ArgumentException(Translations.Instance.MSGMETEDATAITEMTYPE);
            }
            MetaDataItem other = (MetaDataItem) obj;
            // Matches the exact FactItems type by name, so any FactItems node sorts before every
            // other kind and subclasses do not count as FactItems.
            bool thisIsFact = this.GetType().ToString().Equals(typeof(FactItems).ToString());
            bool otherIsFact = other.GetType().ToString().Equals(typeof(FactItems).ToString());
            if (thisIsFact != otherIsFact)
            {
                return thisIsFact ? -1 : 1;
            }
            // Ties are broken by DisplayOrder, then by ordinal ItemName, then by ordinal Id:
            // orders 2 and 5 sort 2 first, and equal orders with names "B" and "a" sort "B" first
            // because uppercase letters come first in ordinal order.
            int value = DisplayOrder.CompareTo(other.DisplayOrder);
            if (value != 0)
            {
                return value;
            }

            value = String.Compare(ItemName, other.ItemName, StringComparison.Ordinal);
            if (value != 0)
            {
                return value;
            }
            return String.Compare(Id, other.Id, StringComparison.Ordinal);
        }

        protected Writebacktype ExecuteWritebackType(IReportSerializer ser, Writebacktype type)
        {
            // A missing element on read yields Nowriteback, and so does any unrecognised text.
            if (ser.ReadMode && !ser.IsStartElement("writebacktype"))
            {
                return Writebacktype.Nowriteback;
            }
            if (ser.ReadMode)
            {
                string itemType = ser.Exchange("writebacktype", "");
                if (itemType.Equals("mandatory"))
                {
                    return Writebacktype.Mandatory;
                }
                if (itemType.Equals("nowriteback"))
                {
                    return Writebacktype.Nowriteback;
                }
                if (itemType.Equals("optional"))
                {
                    return Writebacktype.Optional;
                }
                if (itemType.Equals("key"))
                {
                    return Writebacktype.KeyItem;
                }
                else
                {
                    return Writebacktype.Nowriteback;
                }
            }
            else
            {
                // Write mode stores lowercase names, with KeyItem written as "key"; the value
                // passed in is returned unchanged.
                switch (type)
                {
                    case Writebacktype.Mandatory:
                        ser.Exchange("writebacktype", "mandatory");
                        break;
                    case Writebacktype.Nowriteback:
                        ser.Exchange("writebacktype", "nowriteback");
                        break;
                    case Writebacktype.Optional:
                        ser.Exchange("writebacktype", "optional");
                        break;
                    case Writebacktype.KeyItem:
                        ser.Exchange("writebacktype", "key");
                        break;
                }
            }
            return type;
        }
    }
}
