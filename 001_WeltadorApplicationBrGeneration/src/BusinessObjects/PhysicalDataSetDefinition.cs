/*
 * Merges several dataset definitions into one physical query and routes each fetched row back to
 * the member definitions it belongs to. The first member supplies the data source, type and a new
 * Criterias built from its criteria, while group-by and field sets are unions. The join field's
 * criteria row gets an IN list of the values collected from all members. One constructor joins on
 * a single field and the other on a list. DefineDatasets then finds the join columns' indexes,
 * which AddRow needs before it can dispatch rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using System;
using System.Linq;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class PhysicalDataSetDefinition : DataSetDefinitionGeneric, IPhysicalDataSetDefinition
	{
		private Criterias mCriterias;
		private List<IDataSetDefinitionGeneric> mJoinedDataSets;
		private string mJoinedByField;
		/// <summary>
		/// Column index of the single join field in row arrays, set by DefineDatasets; while it is
		/// still -1 and advanced optimization is off, AddRow throws.
		/// </summary>
		private int mSeparateField = -1;
		private List<string> joinedByFieldList;

		public override ICriterias Criterias => mCriterias;

		public List<IDataSetDefinitionGeneric> JoinedDataSets => mJoinedDataSets;

		/// <summary>
		/// defintions must hold at least one member, and the first one decides the source, type and
		/// criteria of the merged query.
		/// </summary>
		public PhysicalDataSetDefinition(
		  int id,
		  string joinedByField,
		  List<IDataSetDefinitionGeneric> defintions)
		{
			MExternalId = id;
			mJoinedDataSets = defintions;
			mJoinedByField = joinedByField;
			IDataSetDefinitionGeneric destinationDataSetDefinition = defintions[0];
			MDataSource = destinationDataSetDefinition.DataSource;
			mCriterias = new Criterias(destinationDataSetDefinition.Criterias as Criterias);
			MType = destinationDataSetDefinition.Type;
			foreach (string key in destinationDataSetDefinition.GroupBy)
			{
				if (!MGroupBy.ContainsKey(key))
				{
					MGroupBy.Add(key, true);
				}
			}
			// The join field is added to the group-by so fetched rows stay separable per member.
			if (!destinationDataSetDefinition.GroupsBy(mJoinedByField))
			{
				MGroupBy.Add(mJoinedByField, true);
			}
			MFields = new SortedDictionary<string, object>();
			if (mJoinedByField != null)
			{
				MFields.Add(mJoinedByField, true);
			}
			foreach (IDataSetDefinitionGeneric definition in defintions)
			{
				foreach (string key in definition.Fields)
				{
					if (!MFields.ContainsKey(key))
					{
						MFields.Add(key, true);
					}
				}
			}
			// Used as a set: members with group values {A,B} and {B,C} give the IN list {A,B,C}.
			Hashtable hashtable = new Hashtable();
			foreach (IDataSetDefinitionGeneric definition in defintions)
			{
				ArrayList dataSetGroupValues = definition.GetDataSetGroupValues(mJoinedByField);
				AddValues(hashtable, dataSetGroupValues);
			}
			((CriteriaRowImpl)mCriterias.GetCriteriaRow(mJoinedByField)).SetInList(hashtable.Keys);
		}

		public PhysicalDataSetDefinition(
		  int id,
		  List<string> joinedByFields,
		  List<IDataSetDefinitionGeneric> defintions)
		{
			MExternalId = id;
			mJoinedDataSets = defintions;
			joinedByFieldList = joinedByFields;
			// Source, type and criteria come from the first member even if the loop below picks
			// another as baseDefinition.
			IDataSetDefinitionGeneric baseDefinition = defintions[0];
			MDataSource = baseDefinition.DataSource;
			mCriterias = new Criterias(baseDefinition.Criterias as Criterias);
			MType = baseDefinition.Type;

			// Picks the member with the most group-by columns; ties keep the earlier member.
			foreach (IDataSetDefinitionGeneric destinationDataSetDefinition in defintions)
			{
				if (destinationDataSetDefinition.GroupBy.Count > baseDefinition.GroupBy.Count)
				{
					baseDefinition = destinationDataSetDefinition;
				}
			}
			foreach (string key in baseDefinition.GroupBy) // for filtering duplicate columns from group by
			{
				if (!MGroupBy.ContainsKey(key))
				{
					MGroupBy.Add(key, true);
				}
			}
			foreach (string key in joinedByFieldList)
			{
				// A DATA_ITEM base does not get the join fields added to its group-by.
				if (!baseDefinition.GroupsBy(key) && baseDefinition.Type != DatasetType.DATA_ITEM)
				{
					MGroupBy.Add(key, true);
				}
			}
			MFields = new SortedDictionary<string, object>();
			foreach (string str in joinedByFieldList)
			{
				if (str != null)
				{
					MFields.Add(str, true);
				}
			}
			foreach (IDataSetDefinitionGeneric dataSetDefinitionGeneric in defintions)
			{
				foreach (string key in dataSetDefinitionGeneric.Fields)
				{
					if (!MFields.ContainsKey(key))
					{
						MFields.Add(key, true);
					}
				}
			}
			Hashtable hashtable = new Hashtable();
			// For each join field, values from all members are merged in first-seen order without
			// duplicates; a field no member has values for gets an empty list.
			foreach (IDataSetDefinitionGeneric dataSetDefinitionGeneric in defintions)
			{
				foreach (string index in joinedByFieldList)
				{
					ArrayList arrayList = (ArrayList)hashtable[index];
					if (arrayList == null)
					{
						arrayList = new ArrayList();
						hashtable.Add(index, arrayList);
					}
					ArrayList dataSetGroupValues = dataSetDefinitionGeneric.Criterias.GetDataSetGroupValues(index);
					if (dataSetGroupValues != null)
					{
						foreach (object obj in dataSetGroupValues)
						{
							if (!arrayList.Contains(obj))
							{
								arrayList.Add(obj);
							}
						}
					}
				}
			}
			foreach (string index in joinedByFieldList)
			{
				((CriteriaRowImpl)mCriterias.GetCriteriaRow(index)).SetInList((ArrayList)hashtable[index]);
			}
		}

		/// <summary>
		/// A row may be added to several members or to none, depending on which ones match its join
		/// values.
		/// </summary>
		public override void AddRow(object[] rowData)
		{
			if (BrDesignTemplate.Instance.ReportBook.UseAdvancedOptimization)
			{
			    foreach (IDataSetDefinitionGeneric definition in mJoinedDataSets)
			    {
			        if (definition.MatchDataSet(rowData, joinedByFieldList, JoinedByListIndexes, BrExecutionTemplate.Instance.ParamInputs))
			        {
			            definition.AddRow(rowData);
			        }
			    }
			}
			else if (mSeparateField != -1)
			{
				foreach (IDataSetDefinitionGeneric definition in mJoinedDataSets)
				{
					if (definition.MatchDataSet(rowData[mSeparateField], BrExecutionTemplate.Instance.ParamInputs))
					{
						definition.AddRow(rowData);
					}
				}
			}
			else
			{
				throw new Exception("Data Set Error. Please republish report and try again.");
			}
		}

		private void AddValues(Hashtable values, ArrayList newValues)
		{
			foreach (object obj in newValues)
			{
				if (!values.ContainsKey(obj))
				{
					values.Add(obj, true);
				}
			}
		}

		/// <summary>
		/// Members define their datasets first; then the field list is scanned once, so
		/// mSeparateField ends at the last matching index.
		/// </summary>
		public override void DefineDatasets(ReportGeneratorBase gen, MetaDataItem[] fields)
		{
			foreach (IDataSetDefinitionGeneric joinedDataSet in JoinedDataSets)
			{
				joinedDataSet.DefineDatasets(gen, fields);
			}
            for (int Index = 0; Index < fields.Length; ++Index)
			{
				var metaDataItem = fields[Index];
			    if (metaDataItem.Id.Equals(mJoinedByField))
			    {
			        mSeparateField = Index;
			    }
			    if (BrDesignTemplate.Instance.ReportBook.UseAdvancedOptimization && joinedByFieldList.Contains(metaDataItem.Id))
			    {
			        JoinedByListIndexes.Add(metaDataItem.Id, Index);
			    }
			}
		}

		public override MetaDataItem GetDataItem(string id)
		{
			return DataSource?.GetDataItem(id);
		}

		public override bool IsCached() => false;

		/// <summary>
		/// Builds FactId^criteria key: followed by group-by names sorted and run together, then the
		/// type; group-by keys B and A contribute "AB".
		/// </summary>
		public override string GetSortKey()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(DataSource.FactId + "^");
			stringBuilder.Append(mCriterias.GetSortKey());
			stringBuilder.Append(":");
			List<string> stringList = new List<string>(MGroupBy.Keys);
			stringList.Sort();
			foreach (string str in stringList)
			{
				stringBuilder.Append(str);
			}
			stringBuilder.Append(Type.ToString());
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Unlike GetSortKey, the group-by names keep GroupBy order, are comma-separated and are
		/// followed directly by the type.
		/// </summary>
		public override string ToString()
		{
			string str;
			var first = true;
			str = DataSource.FactId + "^" + Criterias + "^";
			if (MGroupBy.Count > 0)
			{
				first = true;
				foreach (string key in GroupBy)
				{
					if (first)
					{
						first = false;
					}
					else
					{
						str += ",";
					}
					str += key;
				}
			}
			return str + Type;
		}
	}
}
