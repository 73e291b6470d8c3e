/*
 * Moves ISO units of measure between the plant application server and business object instances
 * during migration. Serialize pages through units flagged as used in the application and turns
 * each one into an instance, keeping the source row in Tag. SerializeBaseUnitRelation then reads
 * those Tags to add base-unit relations, so it must run after the paging loop. Deserialize creates
 * and saves units whose code is not yet on the server and marks existing ones Aborted. The
 * analysis path needs QueryUnitsOfMeasures to fill unitsInAnalyzeImport first, because
 * AnalyzeImport looks codes up only in that cached table. The uom field holds the row analysed
 * last.
 */
namespace Weltador.Application.PlantDesign.Driver
{
	#region Using directives.
	using System;
	using System.Collections;
	using System.Collections.Specialized;

    using Weltador.Application.PlantDesign.Schema;
    using Weltador.Application.PlantDesign.CommonControls.Log;
	using Weltador.Application.PlantDesign.Exceptions;
	using Weltador.Application.PlantDesign.Instance;
	using Weltador.Application.PlantDesignManagement;
	using Weltador.Elredor.AccessProvider;
    using Weltador.Elredor.Data;
	using Weltador.Elredor.Data.Typed;
	
	#endregion

	public class UnitOfMeasureDriver:DriverBase
	{
		private ServerInterface serverInterface;
		/// <summary>
		/// This interface serves every query, prepare and save call in this driver.
		/// </summary>
		private IPlantUnitOfMeasureManagement unitOfMeasureManagement;
		private PlantUnitOfMeasure uom;
		/// <summary>
		/// This cache is filled by QueryUnitsOfMeasures and stays null until then. While it is
		/// null, ExistUnitOfMeasureInAnalyzeImport finds nothing, so every analysed unit is treated
		/// as new.
		/// </summary>
		private PlantUnitOfMeasureTable unitsInAnalyzeImport;

		#region Constructors
		internal UnitOfMeasureDriver(ElredorConnection Connection) : base(Connection)
		{
			serverInterface = new ServerInterface(ActivityContext);
			unitOfMeasureManagement = serverInterface.PlantUnitOfMeasureManagement;
		}
		#endregion

		#region Serialize
		internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			bool OK;
			
			serializer.OnCheckingAbort();
			// Export goes ahead if either Characteristics or DesignPart is selected. Because ||
			// short-circuits, DesignPart is checked only when Characteristics is not.
			OK = this.ExportBusinessObject((JobDriver)serializer.JobDriver, "Characteristics"); 
			OK = OK || this.ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignPart"); 
			if(OK ==false)
				return false;

			serializer.OnSerializationProgress(AIBusinessObjectType.UnitOfMeasure);
			AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.UnitOfMeasure];

			// The base class splits the total count into DevideQueryIn pages. Each pass fetches
			// MaxRows rows after skipping SkipRows(i).
			InitializeDevidedQuery(serializer, this.Count());
			for(int i=0;i<DevideQueryIn;i++)
			{
				PlantUnitOfMeasureTable PlantUnitOfMeasureTable = this.QueryUnits(this.MaxRows, this.SkipRows(i));

				// A failed page query returns false at once. FinalizeDevidedQuery and the relation
				// pass are then skipped.
				if (PlantUnitOfMeasureTable == null) return false;

				foreach(PlantUnitOfMeasure PlantUnitOfMeasureObj in PlantUnitOfMeasureTable.Rows)
				{
					BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
					// Tag keeps the server row so SerializeBaseUnitRelation can read its unit code
					// and base unit later.
					instance.Tag = PlantUnitOfMeasureObj;
					InitializeColumnProperties(instance, PlantUnitOfMeasureObj);
					// This is always "True" because QueryUnits selects only units with UsedInAppl
					// set. Type stores the enum's display value, not its raw value.
					instance.Properties["UsedInApplication"].Value = "True";
					instance.Properties["Type"].Value = ElredorTypedEnumeration.EnumValueToDisplayValue(typeof(IsoUnitTypeEnumeration), PlantUnitOfMeasureObj.UnitType.EnumValue);
					businessObjectManager.BusinessObjects.Add(instance);
				}
			}
			this.FinalizeDevidedQuery();

			this.SerializeBaseUnitRelation(serializer, businessObjectManager);

			return true;
		}
		private void SerializeBaseUnitRelation(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			AIBusinessObject businessObjectRelation = businessObjectManager.Schema.BusinessObjectRelations[AIBusinessObjectType.BaseUnit];
			BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.UnitOfMeasure];
			// no unit exported (none on the server): no relation
			if (instances == null) return;
			PlantUnitOfMeasure isoUnit;

			serializer.OnSubSerializationStart(instances.Length);
			for(long i = 0; i < instances.Length; i++)
			{
				serializer.OnSubSerializationProgress(AIBusinessObjectType.UnitBaseUnit);
				// The cast assumes every UnitOfMeasure instance in the manager carries the
				// PlantUnitOfMeasure row that Serialize put in Tag.
				isoUnit = (PlantUnitOfMeasure)instances[i].Tag;
				// Only units with a base unit get a relation. Source and target are both looked up
				// by Code among the exported unit instances.
				if(isoUnit.BaseUnit.IsNull == false )
				{
					BusinessObjectRelationInstance relationInstance = new BusinessObjectRelationInstance(businessObjectRelation as AIBusinessObjectRelation);
					relationInstance.Source.Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.UnitOfMeasure, "Code", isoUnit.UnitCode.GetValue(), null);
					relationInstance.Target.Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.UnitOfMeasure, "Code", isoUnit.BaseUnit.GetValue(), null);
					businessObjectManager.BusinessObjectRelations.Add(relationInstance);
				}
				
			}
			serializer.OnSubSerializationFinnish();
		}

		#endregion

		#region Deserialize
		internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
		{
			bool OK;

            serializer.OnCheckingAbort();
			// This is the same selection test as export, checked against the IMPORT setting.
			OK = this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "Characteristics", "IMPORT"); 
			OK = OK || this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPart", "IMPORT"); 
			if(OK ==false)
				return false;

			BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.UnitOfMeasure];
			// Unlike the relation pass, having no unit instances counts as a failed import.
			if (instances == null) return false;

			serializer.OnSerializationProgress(AIBusinessObjectType.UnitOfMeasure);
			serializer.OnSubSerializationStart(instances.Length);
			for(int i=0;i<instances.Length;i++)
			{
				BusinessObjectInstance instance = instances[i];

				serializer.OnSubSerializationProgress(AIBusinessObjectType.UnitOfMeasure);

				// Each instance costs one server query by code, and that query is not wrapped in a
				// try block.
				PlantUnitOfMeasure isoUnit = ExistUnitOfMeasure(instance.Properties["Code"].Value.ToString());
				if(isoUnit == null)
				{
					// For a new unit, defaults come first, then server-side preparation. The code
					// is set last, so the prepared row carries the imported code.
					isoUnit = new PlantUnitOfMeasure();
                    isoUnit.RequestDefaultValues();
					isoUnit = PrepareUnitOfMeasure(isoUnit);
					isoUnit.UnitCode.SetValue(instance.Properties["Code"].Value.ToString());
				}
				else
				{
					// An existing unit is never overwritten. Tag points at the server row and the
					// instance is marked Aborted.
					instance.Tag = isoUnit;
					instance.ImportState = AIBusinessObjectImportState.Aborted;
					continue;
				}

                InitializeDataRowColumnProperties(isoUnit, instance);
				
				instance.Tag = isoUnit;
				// Only a WeltadorAIException from the save is turned into Aborted. Any other
				// exception propagates out of Deserialize.
				if(SavePlantUnitOfMeasure(isoUnit))
					instance.ImportState = AIBusinessObjectImportState.Successed;
				else
					instance.ImportState = AIBusinessObjectImportState.Aborted;
			}
			serializer.OnSubSerializationFinnish();
			
			return true;
		}
		#region AnalyzeImprort
		public void AnalyzeImport(JobDriver jobDriver,Hashtable paramValues, MigrationDriver migrationDriver)
		{
			// BusinessObject starts as an empty row, so the identifier and the mandatory check
			// work even when analysis stops early.
			uom = new PlantUnitOfMeasure();
			BusinessObject = uom;
			Identifier = GetIdentifier(paramValues);
			if(CheckMandatoryValues(paramValues))
			{
				string UnitCode = ((Hashtable)paramValues["Instance"])["UNIT_CODE"].ToString();
				// The lookup searches only the cache built by QueryUnitsOfMeasures, not the
				// server.
				uom = ExistUnitOfMeasureInAnalyzeImport(UnitCode);
				if(uom == null)
				{
					// the analysed row (the new one, else the stored one) is what the templates read
					BusinessObject = uom = new PlantUnitOfMeasure();
					base.createBusinessObject(uom, paramValues);
					OnAnalyzeImportStateMessage(AnalyzeMessageState.New, Translator.GetTermValue("AIBOType."+AIBusinessObjectType.UnitOfMeasure.ToString()), Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", new string[] { Translator.GetTermValue("AIBOType."+AIBusinessObjectType.UnitOfMeasure.ToString()), UnitCode }));
					return;
				}
				AnalyseInstanceProperties(BusinessObject = uom, paramValues, migrationDriver, AIBusinessObjectType.UnitOfMeasure);
			}
		}

		public void QueryUnitsOfMeasures(System.Collections.ArrayList units)
		{
			StringCollection unitCodes = new StringCollection();
			unitsInAnalyzeImport = new PlantUnitOfMeasureTable();
			// The batch size comes from GetMaxRows parsed as an int. For example, with 250 units
			// and a batch of 100, Ceiling(2.5) = 3 queries are run, skipping 0, 100 and 200 codes.
			int related = int.Parse(this.GetMaxRows());
			for (int i = 0; i < units.Count; i++)
			{
				string UnitCode = ((Hashtable)((Hashtable)units[i])["Instance"])["UNIT_CODE"].ToString();
				unitCodes.Add(UnitCode);
			}
			double numberOfQueries = Math.Ceiling((double)units.Count/related);
			for (int i = 0; i < numberOfQueries; i++)
			{
				PlantUnitOfMeasureTable PlantUnitOfMeasureTable = this.QueryUnits(unitCodes, related, related*i);
				for(int j=0;j<((ElredorDataTable)PlantUnitOfMeasureTable).Rows.Count;j++)
				{
					PlantUnitOfMeasure PlantUnitOfMeasureInstance = PlantUnitOfMeasureTable.Rows[j] as PlantUnitOfMeasure;
					unitsInAnalyzeImport.Add(PlantUnitOfMeasureInstance);
				}
			}
		}
		#endregion
		#endregion

		#region General
		/// <summary>
		/// Aggregate and array columns are excluded from the query result. The same view is changed
		/// in place and returned.
		/// </summary>
		private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
		{
			foreach(ElredorDataColumn column in ((ElredorDataRow)view).Columns)
			{
				if(column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array))
				{
					((ElredorDataRow)view)[column.Name].ExcludeQueryResult();
				}
			}
			return view;
		}

		/// <summary>
		/// The result is the unit code in brackets, for example "[m]". When the code is missing or
		/// empty, the instance GUID is used instead.
		/// </summary>
		private string GetIdentifier(Hashtable paramValues)
		{
			object unitCode = ((Hashtable)paramValues["Instance"])["UNIT_CODE"];
			if (unitCode == null || unitCode.ToString().Equals(""))
			{
				return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
			}
			else
				return "[" + unitCode.ToString() + "]";
		}

		private PlantUnitOfMeasureTable QueryUnits(StringCollection unitCodes, int maxRows, int skipRows)
		{
			PlantUnitOfMeasure uom = new PlantUnitOfMeasure();
			uom = (PlantUnitOfMeasure)this.excludeAllAggregates(uom);

			//query only for isoUnits that are useded in application
			uom.UsedInAppl.SetValue("TRUE");

			// The code window is clipped to the list's end. With 250 codes, maxRows 100 and
			// skipRows 200, tempSkip is 300, which is clipped to 250, so 50 codes are copied.
			int tempSkip = skipRows + maxRows;
			if( tempSkip > unitCodes.Count)
			{
				tempSkip = unitCodes.Count;
			}
			string[] newUnitCodes = new string[tempSkip - skipRows];
			for(int i = skipRows; i < tempSkip; i++)
			{
				newUnitCodes[i-skipRows] = unitCodes[i];
			}

			ArrayList conditionList = new ArrayList(); 			
			ArrayList chunk = new ArrayList(); 			
			ArrayList valueList = new ArrayList(); 
			int spacer = 0;
			int numberOfTimes = 0;

			// Above MAXROWSINCONDITION codes, the window is split into several ValueIn conditions.
			// For example, with a limit of 20 and 50 codes, numberOfTimes is 2, giving chunks of
			// codes 0–19 and 20–39, and the remainder branch adds codes 40–49.
			if (newUnitCodes.Length != 0 && newUnitCodes.Length > AIConstants.MAXROWSINCONDITION)
			{
				numberOfTimes = newUnitCodes.Length/AIConstants.MAXROWSINCONDITION;
				valueList.AddRange(newUnitCodes);
				for (int i = 1; i <= numberOfTimes; i++)
				{
					chunk = valueList.GetRange(spacer,AIConstants.MAXROWSINCONDITION);
					conditionList.Add(new ElredorSimpleCondition(((ElredorDataRow)uom).Columns["UNIT_CODE"], ElredorConditionOperatorType.ValueIn, chunk.ToArray(typeof (string))));
					spacer += AIConstants.MAXROWSINCONDITION;
				}
				if(numberOfTimes*AIConstants.MAXROWSINCONDITION<valueList.Count)
				{
					chunk = valueList.GetRange(spacer,(valueList.Count-(numberOfTimes)*AIConstants.MAXROWSINCONDITION));
					conditionList.Add(new ElredorSimpleCondition(((ElredorDataRow)uom).Columns["UNIT_CODE"], ElredorConditionOperatorType.ValueIn, chunk.ToArray(typeof (string))));
				}
			}

			// With no codes in the window, no code condition is added, so the query carries only
			// the UsedInAppl filter.
			if (newUnitCodes.Length != 0)
			{
				if (numberOfTimes != 0)
				{
					// The chunk conditions are combined with Or, so a unit matches if its code is
					// in any chunk.
					foreach(ElredorSimpleCondition c in conditionList)
					{
						((ElredorDataRow)uom).AddCondition(c, ElredorConditionCategoryType.Or);
					}
				}
				else
				{
					// At or below the limit, a single ValueIn condition covers the whole window.
					ElredorSimpleCondition condition = new ElredorSimpleCondition(((ElredorDataRow)uom).Columns["UNIT_CODE"], ElredorConditionOperatorType.ValueIn, newUnitCodes);
					((ElredorDataRow)uom).AddCondition(condition);
				}
			}
			// Paging happens on the code list above, so this query uses the driver's Options
			// rather than maxRows and skipRows.
			return QueryUnits(uom);
		}

		internal long Count()
		{
			// The count passes no condition, while the paged query also filters on UsedInAppl.
			return CountExecute("ISO_UNIT", null);
		}


		private PlantUnitOfMeasureTable QueryUnits(int maxRows, int skipRows)
		{
			PlantUnitOfMeasure uom = new PlantUnitOfMeasure();
			uom = (PlantUnitOfMeasure)this.excludeAllAggregates(uom);

			//query only for isoUnits that are useded in application
			uom.UsedInAppl.SetValue("TRUE");
			
			try
			{
				// Any exception is logged and the method returns null, which Serialize treats as
				// failure.
				return unitOfMeasureManagement.QueryISOUnit(uom, new ElredorQueryOptions(maxRows, skipRows));
			}
			catch (Exception e)
			{
                LogManager.Instance().LogError(LogFlow.MigrationProcess, LogType.Error, e);
			}
			return null;
		}

		private PlantUnitOfMeasureTable QueryUnits(PlantUnitOfMeasure uom)
		{
			try
			{
				return unitOfMeasureManagement.QueryISOUnit(uom, Options);
			}
			catch (Exception e)
			{
                LogManager.Instance().LogError(LogFlow.MigrationProcess, LogType.Error, e);
			}
			return null;
		}

		/// <summary>
		/// prepares a buisinessobject with default values
		/// </summary>
		private PlantUnitOfMeasure PrepareUnitOfMeasure(PlantUnitOfMeasure plantUnitOfMeasure)
		{
			try
			{
				// A failure is logged, and the row is returned as it was passed in.
				unitOfMeasureManagement.PrepareISOUnit(ref plantUnitOfMeasure);
			}
			catch (Exception e)
			{
                LogManager.Instance().LogError(LogFlow.MigrationProcess, LogType.Error, e);
			}
			return plantUnitOfMeasure;
		}

		/// <summary>
		/// Adds a business object to the application
		/// </summary>
		private bool SavePlantUnitOfMeasure(PlantUnitOfMeasure plantUnitOfMeasure)
		{
			try
			{
				unitOfMeasureManagement.SaveISOUnit(ref plantUnitOfMeasure);
			}
			catch (WeltadorAIException weltadorAIException)
			{
				// Each inner exception is logged separately, tagged with the unit's code.
				foreach(Exception exc in weltadorAIException.Exceptions)
				{
					LogManager.Instance().LogError(LogFlow.MigrationProcess, LogType.Error, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", new string[] { Translator.LoadString("AIBOType.UnitOfMeasure"), plantUnitOfMeasure.UnitCode.GetValue() }), exc);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// check if isoUnit exist in the application
		/// </summary>
		private PlantUnitOfMeasure ExistUnitOfMeasure(string unit)
		{
			PlantUnitOfMeasure isoUnit =  new PlantUnitOfMeasure();

			isoUnit.UnitCode.SetValue(unit);
			PlantUnitOfMeasureTable isoUnitTable = unitOfMeasureManagement.QueryISOUnit(isoUnit, this.Options);

			// Only the first matching row is returned.
			if(isoUnitTable.Count > 0)
			{
				return isoUnitTable[0];
			}
			return null;
		}

		private PlantUnitOfMeasure ExistUnitOfMeasureInAnalyzeImport(string unit)
		{
			if (unitsInAnalyzeImport != null)
			{
				foreach(PlantUnitOfMeasure unitOfMeasureInstance in unitsInAnalyzeImport.Rows)
				{
					// The match is an exact, case-sensitive string comparison of unit codes.
					if(unitOfMeasureInstance.UnitCode.GetValue().Equals(unit))
					{
						return unitOfMeasureInstance;
					}
				}
			}
			return null;
		}
		#endregion

		#region public properties
		public PlantUnitOfMeasure UnitOfMeasureObject
		{
			// Holds the row analysed last by AnalyzeImport: an empty row, a newly built one or the
			// cached server row.
			get{return uom;}
		}
		public PlantUnitOfMeasureTable UnitsInAnalyzeImport
		{
			get
			{
				if (unitsInAnalyzeImport != null)
					return unitsInAnalyzeImport;
				else
					return null;
			}
		}
		#endregion
	}
}
