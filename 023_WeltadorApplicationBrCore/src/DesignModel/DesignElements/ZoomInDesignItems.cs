/*
 * Keeps per-cell zoom-in settings in a Hashtable that maps a CellKey (row and column) to a
 * ZoomInDesignItem. Callers add or replace a cell's item, fetch it with optional creation, test
 * for an enabled item, or copy the whole table with Clone. Exchange writes or reads the table
 * through IReportSerializer as a count followed by key and item pairs, and it writes only enabled
 * items. ZoomInItems returns the live table, so any change made through it changes this object.
 */
using System.Collections;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using System.Linq;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
	public class ZoomInDesignItems : IReportSerializeable
	{
		private Hashtable zoomInConfiguration = new Hashtable();
		public ZoomInDesignItems() { }

		/// <summary>
		/// Uses the indexer, so an item already stored for the same cell is replaced rather than
		/// raising an error.
		/// </summary>
		public void AddZoomInDisplayItems(int rowIndex, int colIndex, ZoomInDesignItem zoomInItemlist)
		{
			CellKey key = new CellKey(rowIndex, colIndex);
			zoomInConfiguration[key] = zoomInItemlist;
		}

		/// <summary>
		/// A fresh CellKey is built here, so stored entries are found only if CellKey compares by
		/// row and column values. With create set, a missing cell gets a new empty item, and a
		/// second call for the same cell returns that same instance; without create, the result is
		/// null.
		/// </summary>
		public ZoomInDesignItem GetZoomInDisplayItems(int rowIndex, int colIndex, bool create)
		{
			CellKey key = new CellKey(rowIndex, colIndex);
			if (create)
			{
				if (zoomInConfiguration.Contains(key))
					return (ZoomInDesignItem)zoomInConfiguration[key];
				else
				{
					zoomInConfiguration.Add(key, new ZoomInDesignItem());
					return (ZoomInDesignItem)zoomInConfiguration[key];
				}
			}
			else
			{
				if (zoomInConfiguration.Contains(key))
					return (ZoomInDesignItem)zoomInConfiguration[key];
				else return null;
			}
		}

		/// <summary>
		/// Each entry becomes a new ZoomInDesignItem with Enabled copied and ZoomInItemList rebuilt
		/// by ToDictionary, keeping the keys and putting each value through its Clone(). The new
		/// table gets new CellKeys built from the row and column.
		/// </summary>
		public ZoomInDesignItems Clone()
		{
			ZoomInDesignItems z = new ZoomInDesignItems();
			foreach (CellKey key in zoomInConfiguration.Keys)
			{
				ZoomInDesignItem item = new ZoomInDesignItem();
				item.Enabled = ((ZoomInDesignItem)zoomInConfiguration[key]).Enabled;
				item.ZoomInItemList = ((ZoomInDesignItem)zoomInConfiguration[key]).ZoomInItemList.ToDictionary(entry => entry.Key, entry => entry.Value.Clone());
				z.AddZoomInDisplayItems(key.RowIndex, key.ColIndex, item);
			}
			return z;
		}

		public ZoomInDesignItem GetZoomInDisplayItems(CellKey key, bool create)
		{
			if (create)
			{
				if (zoomInConfiguration.Contains(key))
					return (ZoomInDesignItem)zoomInConfiguration[key];
				else
				{
					zoomInConfiguration.Add(key, new ZoomInDesignItem());
					return (ZoomInDesignItem)zoomInConfiguration[key];
				}
			}
			else
			{
				if (zoomInConfiguration.Contains(key))
					return (ZoomInDesignItem)zoomInConfiguration[key];
				else
					return null;
			}
		}

		/// <summary>
		/// A stored but disabled item counts as absent here, matching what Exchange writes.
		/// </summary>
		public bool ZoomInDesignExists(CellKey key)
		{
			return ((zoomInConfiguration.Contains(key) && ((ZoomInDesignItem)zoomInConfiguration[key]).Enabled));
		}

		public Hashtable ZoomInItems
		{
			get
			{
				return zoomInConfiguration;
			}
		}

		#region Interface implementation

		public void Exchange(IReportSerializer serializer)
		{
			int zoomInConfigurationCount = zoomInConfiguration.Count;
			serializer.Start("ZoomInConfigurations");

			// The write side stores the count of all entries, disabled ones included; the read
			// side uses the returned count only to test for more than zero.
			zoomInConfigurationCount = serializer.Exchange("count", zoomInConfigurationCount);
			
			if (serializer.WriteMode)
			{
				if (zoomInConfigurationCount > 0)
				{
					serializer.Start("ZoomInConfiguration");

					// NOTE THAT WE ONLY SERIALIZE ENABLED ZOOM-IN DESIGNS

					foreach (CellKey key in zoomInConfiguration.Keys)
					{
						ZoomInDesignItem zoomInDesign = (ZoomInDesignItem)zoomInConfiguration[key];
						if (zoomInDesign.Enabled)
						{
							// Each pair is written as the key and then the item, the order in
							// which the read loop reads them.
							key.Exchange(serializer);
							zoomInDesign.Exchange(serializer);
						}
					}
					serializer.End("ZoomInConfiguration");
				}
			}
			else
			{
				// Pairs are read until no further start element follows, so the elements present,
				// not the count, set how many are loaded; an empty element is only entered with
				// Start and has no End call.
				if (zoomInConfigurationCount > 0 && serializer.IsStartElement("ZoomInConfiguration"))
				{
					if (!serializer.IsEmptyElement)
					{
						serializer.Start("ZoomInConfiguration");
						while (serializer.IsStartElement())
						{
							CellKey key = new CellKey();
							key.Exchange(serializer);	
							ZoomInDesignItem zoomInDesign = new ZoomInDesignItem();	
							zoomInDesign.Exchange(serializer);
							// Uses Add, not the indexer, so a key already in the table makes the
							// Hashtable throw.
							zoomInConfiguration.Add(key, zoomInDesign);
						}
						serializer.End("ZoomInConfiguration");
					}
					else
					{
						serializer.Start("ZoomInConfiguration");
					}
				}
			}
			
			serializer.End("ZoomInConfigurations");
		}

		#endregion Interface implementation

	}
}
