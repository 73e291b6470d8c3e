using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	/// <summary>
	/// Merges several criteria sets into this one, rebuilding whenever any of the merged sets
	/// changes.
	/// </summary>
	public class CombinedCriteria : Criterias, ICombinedCriteria
	{
		private List<ICriterias> mBaseCriteria = new List<ICriterias>();

		/// <summary>
		/// This is used by result set
		/// </summary>
		private MetaDataItem mBasicDataFilter = null;

		/// <summary>
		/// Key is the index of the set in mBaseCriteria; only sets added with a location get an
		/// entry.
		/// </summary>
		private Dictionary<int, Location> mCriteriaLocations = new Dictionary<int, Location>();

		public CombinedCriteria()
		{
		}

		public void Add(ICriterias criteria)
		{
			mBaseCriteria.Add(criteria);
			criteria.CriteriaChanged += CriteriaChanging;
		}

		public void Add(Criterias criteria, Location loc)
		{
			// The key must be taken before the Add so that it matches the index the set will have.
			mCriteriaLocations.Add(mBaseCriteria.Count, new Location(loc));
			mBaseCriteria.Add(criteria);
			criteria.CriteriaChanged += CriteriaChanging;
		}

		public override void Clear()
		{
			base.Clear();
			// The cast to Criterias throws if a set added through Add(ICriterias) is of another
			// type.
			foreach (Criterias criteria in mBaseCriteria)
			{
				criteria.CriteriaChanged -= CriteriaChanging;
			}
			mBaseCriteria.Clear();
			mCriteriaLocations.Clear();
		}

		private void CriteriaChanging(ICriterias criterias)
		{
			// Listeners are notified only when the rebuild succeeds.
			if (Build(null))
			{
				FireChange();
			}
		}

		/// <summary>
		/// This builds <see cref="ICriterias.CriteriaList"/> from all base criterias parameters
		/// </summary>
		/// <param name="dataSource"> any data source to validate against </param>
		/// <returns> true if valid construction </returns>
		public bool Build(DataSource dataSource)
		{
			// Having a basic data filter switches to forward merging with overrides; otherwise
			// sets are merged in reverse with first-wins.
			if (mBasicDataFilter != null)
			{
				return BuildFiltered();
			}
			return BuildUnfiltered(dataSource);
		}

		private bool BuildFiltered()
		{
			base.Clear();
			Hashtable itemOriginalRows = new Hashtable(); // MetaDataItem->Criteria Row
			Hashtable cache = new Hashtable();            // MetaDataItem -> (MetaDataItem->Criteria Row)

			UseAdvancedCriteria = false;
			Expression = null;
			AdvancedCriteria = null;
			IsValid = true;
			foreach (Criterias criteria in mBaseCriteria)
			{
				// An advanced set drops the rows gathered so far, and its validity replaces the
				// running result, so a later invalid set can be reported valid again.
				if (criteria.UseAdvancedCriteria)
				{
					IsValid = criteria.IsValid;
					CriteriaList.Clear();
					itemOriginalRows.Clear();
					cache.Clear();
				}
				else
				{
					//
					// The row isValid = true are to be overriden by an invalid row
					// The row isValid == false are to be appended
					//
					if (!criteria.IsValid)
					{
						IsValid = false;
					}

					foreach (CriteriaRowImpl row in criteria.Rows)
					{
						// Each row is parsed before its item is checked, so a row whose item only
						// resolves on parsing still takes part.
						row.ParseSafe();
						if (row.Item != null)
						{
							CriteriaRowImpl rawRow = (CriteriaRowImpl)itemOriginalRows[row.Item.Id];
							try
							{
								if (rawRow == null)
								{
									// normal case
									var newRow = (CriteriaRowImpl)row.Clone();
									itemOriginalRows.Add(row.Item.Id, newRow);
									CriteriaList.Add(newRow);

									newRow.ParseRaw();
									CacheAttributeToAttributeCriteria(newRow, cache);
								}
								else
								{
									// A later row for the same item overrides the earlier one
									// instead of adding a second row.
									rawRow.OverrideCriteria(row);
									CacheAttributeToAttributeCriteria(rawRow, cache);
								}
							}
							catch (ReportException)
							{
								IsValid = false;
							}
						}
					}
				}
			}
			ModifyCriteriaForAttributeToAttributeCriteria(itemOriginalRows, cache);
			if (IsValid)
			{
				CreateFormula();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Combine all the criteria sets into a single one
		/// Not applicable for ResultSet
		/// </summary>
		/// <param name="dataSource"></param>
		/// <returns></returns>
		private bool BuildUnfiltered(DataSource dataSource)
		{
			base.Clear();
			Hashtable itemOriginalRows = new Hashtable(); // MetaDataItem->Criteria Row
			Hashtable cache = new Hashtable();            // MetaDataItem -> (MetaDataItem->Criteria Row)

			IsValid = true;
			// Going from last to first means the later sets win: an item seen first keeps its row,
			// and rows from earlier sets for that item are dropped.
			for (int i = mBaseCriteria.Count - 1; i >= 0; i--)
			{
				Criterias criteria = mBaseCriteria[i] as Criterias;
				if (dataSource != null)
				{
					// Needs a location for every index once a data source is given; a set added
					// without one makes this lookup throw KeyNotFoundException.
					Location loc = mCriteriaLocations[i];
					criteria.ValidateDataSource(dataSource, loc);
				}
				// The last advanced set stops the merge, and earlier sets are ignored entirely.
				if (criteria.UseAdvancedCriteria)
				{
					IsValid = criteria.IsValid;
					UseAdvancedCriteria = true;
					Expression = criteria.Expression;
					AdvancedCriteria = criteria.AdvancedCriteria;
					break;
				}
				//
				// The row isValid = true are to be overriden by an invalid row
				// The row isValid == false are to be appended
				//
				if (!criteria.IsValid)
				{
					IsValid = false;
				}

				foreach (CriteriaRowImpl row in criteria.Rows)
				{
					if (row.Item != null)
					{
						CriteriaRowImpl rawRow = (CriteriaRowImpl)itemOriginalRows[row.Item.Id];
						try
						{
							if (rawRow == null)
							{
								// normal case
								var newRow = (CriteriaRowImpl)row.Clone();
								itemOriginalRows.Add(row.Item.Id, newRow);
								CriteriaList.Add(newRow);

								newRow.ParseRaw();
								CacheAttributeToAttributeCriteria(newRow, cache);
							}
						}
						catch (ReportException)
						{
							IsValid = false;
						}
					}
				}
			}
			ModifyCriteriaForAttributeToAttributeCriteria(itemOriginalRows, cache);
			if (IsValid)
			{
				CreateFormula();
				return true;
			}
			return false;
		}

		/// <summary>
		/// This will cross product attribute to attribute criterias into single rows
		/// </summary>
		/// <param name="rowByItem"></param>
		/// <param name="rowCacheByValue"></param>
		private void ModifyCriteriaForAttributeToAttributeCriteria(Hashtable rowByItem, Hashtable rowCacheByValue)
		{
			// For each item, adds one clone of its row for every row whose values refer to that
			// item, so A compared with B gets a row seen from B's side.
			foreach (DictionaryEntry row in rowByItem)
			{
				ICriteriaRow criteria = (ICriteriaRow)row.Value;
				if (criteria.Item != null)
				{
					Hashtable hashtable = (Hashtable)rowCacheByValue[criteria.Item.Id];
					if (hashtable != null)
					{
						foreach (DictionaryEntry tableNameItem in hashtable)
						{
							ICriteriaRow clonedCriteria = ((CriteriaRowImpl)row.Value).Clone();
							//
							// We need to modify the cloned criteria row
							//  - table name
							//  - attribute name
							//
							//
							// model we make the table name consistent to attributes
							//
							// source table
							clonedCriteria.Item = ((ICriteriaRow)tableNameItem.Value).Item;
							clonedCriteria.RawFieldName = ((ICriteriaRow)tableNameItem.Value).RawFieldName;
							clonedCriteria.ParseRaw();
							CriteriaList.Add(clonedCriteria);
						}
					}
				}
			}
		}

		private void CacheAttributeToAttributeCriteria(CriteriaRowImpl newRow, Hashtable rowCacheByValue)
		{
			// Only values that are metadata items, that is attribute-to-attribute comparisons, are
			// cached by the referenced item.
			foreach (object value in newRow.Values)
			{
				if (value is MetaDataItem)
				{
					Hashtable cachedValues = (Hashtable)rowCacheByValue[((MetaDataItem)value).Id];
					if (cachedValues == null)
					{
						// normal case
						cachedValues = new Hashtable();
						cachedValues.Add(newRow.Item.Id, newRow);
						rowCacheByValue.Add(((MetaDataItem)value).Id, cachedValues);
					}
					else
					{
						CriteriaRowImpl baseRow = (CriteriaRowImpl)cachedValues[newRow.Item.Id];
						if (baseRow != null)
						{
							baseRow.OverrideCriteria(newRow);
						}
						else
						{
							cachedValues.Add(newRow.Item.Id, newRow);
						}
					}
				}
			}
		}

		/// <summary>
		/// This was written so I could do an convert and treat this object as an criteriaRow, kind of a cheat
		/// </summary>
		private void CreateFormula()
		{
			AdvancedCriteria = ToString();
		}

		/// <summary>
		/// Writes the sorted, distinct item ids joined by commas, for example "A,B". Returns false
		/// at the first invalid non-advanced set, without writing anything.
		/// </summary>
		public bool GetFieldList(StringBuilder builder)
		{
			List<string> itemNames = new List<string>();
			foreach (Criterias criteria in mBaseCriteria)
			{
				if (!criteria.UseAdvancedCriteria)
				{
					if (!criteria.IsValid)
					{
						return false;
					}
					foreach (ICriteriaRow row in criteria.Rows)
					{
						if (row.Item != null &&
						    !itemNames.Contains(row.Item.Id))
						{
							itemNames.Add(row.Item.Id);
						}
					}
				}
			}
			itemNames.Sort();

			builder.Append(string.Join(",", itemNames));

			return true;
		}

		public void SetBasicDataFilter(MetaDataItem item)
		{
			this.mBasicDataFilter = item;
		}

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();

			// The expression is printed as the AND operand only when there are active rows after
			// it, so the parentheses and the " AND " join come out right.
			if (Expression != null)
			{
				if (HasActiveCriteriaRows())
				{
					ExpressionImpl.Print(buffer, ExpressionType.And);
					buffer.Append(" AND ");
				}
				else
				{
					ExpressionImpl.Print(buffer, ExpressionType.Top);
				}
			}

			bool first = true;
			foreach (CriteriaRowImpl row in CriteriaList)
			{
				if (!row.IsEmpty())
				{
					if (first)
					{
						first = false;
					}
					else
					{
						// Non-empty rows are joined with " AND" and a line break; the output
						// always ends with CRLF, even when nothing else was printed.
						buffer.Append(" AND\r\n");
					}
					row.Print(buffer);
				}
			}
			buffer.Append("\r\n");
			return buffer.ToString();
		}
	}
}
