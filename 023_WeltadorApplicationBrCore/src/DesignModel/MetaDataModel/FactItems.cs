/*
 * Acts as the folder of fact items under a FactMap; its children are FactItem objects, looked up
 * by id with GetFact. Exchange writes the folder's flags and then its items as one list. On read
 * it attaches each loaded FactItem as a child and registers it in BrSystemTemplate.Instance.
 * DataSource is taken from the parent FactMap.
 */
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
	public class FactItems : MetaDataItem, IReportSerializeable
	{
		/// <summary>
		/// Uses the translated folder name and a null id; Exchange stores no name or id, so a
		/// loaded folder keeps these defaults.
		/// </summary>
		public FactItems() : base(Translations.Instance.MSGFACTITEMSFOLDERNAME, null)
		{
		}

		public FactItems(string lightItem) : base(lightItem, null)
		{
		}
		public FactItems(bool  visible) : base(Translations.Instance.MSGFACTITEMSFOLDERNAME, null, visible)
		{
		}

		public DataSource DataSource
		{
            // Requires Parent to be a FactMap, or the cast fails.
            get { return ((FactMap)(this.Parent)).DataSource; }
		}
		/// <summary>
		/// Each child is cast to FactItem, and the method returns null when no id matches exactly.
		/// </summary>
		public FactItem GetFact(string id)
		{
			foreach (FactItem item in this.Children)
			{
				if (item.Id.Equals(id))
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// The clone always gets the default translated name, even when this folder was built with
		/// another name.
		/// </summary>
		public override MetaDataItem Clone()
		{
			FactItems fis = new FactItems();
			fis.CloneChildren(Children);
			fis.IsDisplayFolder = this.IsDisplayFolder; 
			return fis;
		}

		public bool IsDisplayFolder { get; set; }

		public void Exchange(IReportSerializer ser)
        {
            ser.Start("fact_items");

            Visible = ser.Exchange("visible", Visible);
			if (ser.WriteMode || ser.IsStartElement("is_display_folder"))
			{
				this.IsDisplayFolder = ser.Exchange("is_display_folder", this.IsDisplayFolder);
			}
			if (ser.WriteMode || ser.IsStartElement("display_order"))
			{
				DisplayOrder = ser.Exchange("display_order", DisplayOrder);
				WbDisplayOrder = ser.Exchange("wb_display_order", WbDisplayOrder);
			}
            if (ser.WriteMode)
            {
				List<FactItem> fi = new List<FactItem>();
				foreach (FactItem d in Children)
				{
					fi.Add(d);
				}
				ser.Exchange("items", typeof(FactItem), fi);
            }
            else
            {
                // On read, loaded items are linked, added as children and registered in the order
                // the serializer returns them.
                List<FactItem> fl = ser.Exchange<FactItem>("items", typeof(FactItem), null);

                foreach (FactItem factItem in fl)
				{
					factItem.Parent = this;
					AddChild(factItem);
					BrSystemTemplate.Instance.AddMetaDataItem(factItem);
				}
            }

			ser.End("fact_items");
        }
	}
}
