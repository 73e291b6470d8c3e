#pragma warning disable 1591

using Weltador.Elredor.Data;
using Weltador.Elredor.Feature;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// The technical attribute, class, template and group services, units of measure and suppliers:
   /// the implementations built from their interfaces and the commands of ServerInterface.CommandSetup.cs.
   /// </summary>
   public partial class ServerInterface
   {
      /// <summary>
      /// The argument goes to the command as input and a new PlantTechnicalClass receives the
      /// output, so the caller always gets a distinct instance, never the object it passed in.
      /// </summary>
      PlantTechnicalClass IPlantTechnicalClassDefinitionManagement.GetTechnicalClass(PlantTechnicalClass plantTechnicalClass)
      {
         PlantTechnicalClass _result = new PlantTechnicalClass();
         plantTechnicalClassDefinitionManagementGetTechnicalClass.ExecuteNonQuery(plantTechnicalClass, _result);
         return _result;
      }

      /// <summary>
      /// Import methods treat each ref table as both input and output, and null means no input
      /// rows: an array column carrying the record schema is declared so the command still has a
      /// typed slot to fill. For example, a call with logs null ends with logs referring to a new
      /// LogTable built from what the command left in the "Logs" slot.
      /// </summary>
      void IPlantTechnicalClassDefinitionManagement.ImportTechnicalClasses(ref PlantTechnicalClassTable technicalClasses, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTTECHNICALCLASSDEFINITIONMANAGEMENT_IMPORTTECHNICALCLASSES_PARAMETERS");
         if (technicalClasses == null)
            parameters.Columns.Add("TechnicalClasses", ElredorAttributeType.Array).ContainedRecordMeta = PlantTechnicalClass.Schema;
         else
            parameters.Add("TechnicalClasses", new ElredorArrayAttribute(technicalClasses));
         if (logs == null)
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         // The command reads and rewrites the array attributes held in parameters, so the tables
         // are read back only after this call returns.
         plantTechnicalClassDefinitionManagementImportTechnicalClasses.ExecuteNonQuery(parameters);
         // A null ref is replaced by the table cast from the returned value, while a non-null
         // table is refilled in place through LoadDataTable, so other references the caller holds
         // to that same table see the new rows.
         if (technicalClasses == null)
            technicalClasses = (PlantTechnicalClassTable)(((ElredorArrayAttribute)parameters["TechnicalClasses"]).GetValue());
         else
            technicalClasses.LoadDataTable(((ElredorArrayAttribute)parameters["TechnicalClasses"]).GetValue());
         // Logs are read back by the same rule as the classes, one decision per table, so either
         // table can be null independently of the other.
         if (logs == null)
            logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         else
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
      }

      /// <summary>
      /// Populate follows the Get pattern: input and a new empty result go to the command, and the
      /// returned PlantTechnicalClass is always the new object.
      /// </summary>
      PlantTechnicalClass IPlantTechnicalClassDefinitionManagement.PopulateTechnicalClass(PlantTechnicalClass plantTechnicalClass)
      {
         PlantTechnicalClass _result = new PlantTechnicalClass();
         plantTechnicalClassDefinitionManagementPopulateTechnicalClass.ExecuteNonQuery(plantTechnicalClass, _result);
         return _result;
      }

      /// <summary>
      /// The ref parameter is never reassigned here, so any change the caller sees can only come
      /// from the command altering the object it was given.
      /// </summary>
      void IPlantTechnicalClassDefinitionManagement.PrepareTechnicalClass(ref PlantTechnicalClass plantTechnicalClass)
      {
         plantTechnicalClassDefinitionManagementPrepareTechnicalClass.ExecuteNonQuery(plantTechnicalClass);
      }

      /// <summary>
      /// The cast to the interface is required because explicitly implemented members can be called
      /// only through the interface type.
      /// </summary>
      PlantTechnicalClassTable IPlantTechnicalClassDefinitionManagement.QueryTechnicalClass(PlantTechnicalClass condition, ElredorQueryOptions options)
      {
         PlantTechnicalClassTable _result = new PlantTechnicalClassTable();
         ((IPlantTechnicalClassDefinitionManagement)this).QueryTechnicalClass(condition, options, _result);
         return _result;
      }

      void IPlantTechnicalClassDefinitionManagement.QueryTechnicalClass(PlantTechnicalClass condition, ElredorQueryOptions options, PlantTechnicalClassTable destination)
      {
         // ElredorActivityQueryRow bundles the filter, the query options and the target table, and
         // the reader writes the matched rows into destination rather than returning them.
         plantTechnicalClassDefinitionManagementQueryTechnicalClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      void IPlantTechnicalClassDefinitionManagement.SaveTechnicalClass(ref PlantTechnicalClass plantTechnicalClass)
      {
         plantTechnicalClassDefinitionManagementSaveTechnicalClass.ExecuteNonQuery(plantTechnicalClass);
      }

      /// <summary>
      /// Same Get pattern for templates: the result is a new PlantTechnicalClassTemplates, not the
      /// argument.
      /// </summary>
      PlantTechnicalClassTemplates IPlantTechnicalClassTemplateManagement.GetTechnicalTemplates(PlantTechnicalClassTemplates plantTechnicalClassTemplates)
      {
         PlantTechnicalClassTemplates _result = new PlantTechnicalClassTemplates();
         plantTechnicalClassTemplateManagementGetTechnicalTemplates.ExecuteNonQuery(plantTechnicalClassTemplates, _result);
         return _result;
      }

      /// <summary>
      /// Works like ImportTechnicalClasses for the template table and the log table, plus an
      /// attribute type array that is passed in only and never read back.
      /// </summary>
      void IPlantTechnicalClassTemplateManagement.ImportTechnicalClassTemplates(ref PlantTechnicalClassTemplatesTable techTemplates, ref LogTable logs, string[] attribType)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTTECHNICALCLASSTEMPLATEMANAGEMENT_IMPORTTECHNICALCLASSTEMPLATES_PARAMETERS");
         if (techTemplates == null)
            parameters.Columns.Add("TechTemplates", ElredorAttributeType.Array).ContainedRecordMeta = PlantTechnicalClassTemplates.Schema;
         else
            parameters.Add("TechTemplates", new ElredorArrayAttribute(techTemplates));
         if (logs == null)
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         // attribType is wrapped as a simple array of strings; unlike the two tables it has no
         // null branch here and no schema column is declared for it.
         parameters.Add("AttribType", new ElredorSimpleArrayAttribute(attribType));
         plantTechnicalClassTemplateManagementImportTechnicalClassTemplates.ExecuteNonQuery(parameters);
         if (techTemplates == null)
            techTemplates = (PlantTechnicalClassTemplatesTable)(((ElredorArrayAttribute)parameters["TechTemplates"]).GetValue());
         else
            techTemplates.LoadDataTable(((ElredorArrayAttribute)parameters["TechTemplates"]).GetValue());
         if (logs == null)
            logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         else
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
      }

      /// <summary>
      /// Alphanumeric and numeric modifications run separate commands with the same kind of record,
      /// so callers must pick the method that matches the attribute's type.
      /// </summary>
      void IPlantTechnicalClassTemplateManagement.ModifyTechnicalAttribAlphaNum(ref NewRecBasicDataView modifyRec)
      {
         plantTechnicalClassTemplateManagementModifyTechnicalAttribAlphaNum.ExecuteNonQuery(modifyRec);
      }

      void IPlantTechnicalClassTemplateManagement.ModifyTechnicalAttribNumeric(ref NewRecBasicDataView modifyRec)
      {
         plantTechnicalClassTemplateManagementModifyTechnicalAttribNumeric.ExecuteNonQuery(modifyRec);
      }

      PlantTechnicalClassTemplates IPlantTechnicalClassTemplateManagement.PopulateTechnicalTemplates(PlantTechnicalClassTemplates plantTechnicalClassTemplates)
      {
         PlantTechnicalClassTemplates _result = new PlantTechnicalClassTemplates();
         plantTechnicalClassTemplateManagementPopulateTechnicalTemplates.ExecuteNonQuery(plantTechnicalClassTemplates, _result);
         return _result;
      }

      /// <summary>
      /// Unlike the other Prepare methods, this one goes through a parameter row so that a text
      /// result can come back alongside the updated record.
      /// </summary>
      string IPlantTechnicalClassTemplateManagement.PrepareTechnicalAttribNumeric(ref NewRecBasicDataView prepareRec)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTTECHNICALCLASSTEMPLATEMANAGEMENT_PREPARETECHNICALATTRIBNUMERIC_PARAMETERS");
         // The record travels as an aggregate attribute, which lets the command change its values
         // and hand them back through the same slot.
         parameters.Add("PrepareRec", new ElredorAggregateAttribute(prepareRec));
         plantTechnicalClassTemplateManagementPrepareTechnicalAttribNumeric.ExecuteNonQuery(parameters);
         // The output is loaded into the caller's existing prepareRec object rather than replacing
         // it, so prepareRec must not be null.
         prepareRec.LoadDataRow(((ElredorAggregateAttribute)parameters["PrepareRec"]).GetValue());
         // The "__RESULT" entry is added by the command, not here, and holds the string this
         // method returns.
         return ((ElredorTextAttribute)parameters["__RESULT"]).GetValue();
      }

      void IPlantTechnicalClassTemplateManagement.PrepareTechnicalTemplates(ref PlantTechnicalClassTemplates plantTechnicalClassTemplates)
      {
         plantTechnicalClassTemplateManagementPrepareTechnicalTemplates.ExecuteNonQuery(plantTechnicalClassTemplates);
      }

      /// <summary>
      /// Two-argument query for attribute value texts: it creates an empty
      /// TechnicalAttribTextTable, lets the three-argument overload fill it and returns it.
      /// </summary>
      TechnicalAttribTextTable IPlantTechnicalClassTemplateManagement.QueryTechnicalAttribText(TechnicalAttribText condition, ElredorQueryOptions options)
      {
         TechnicalAttribTextTable _result = new TechnicalAttribTextTable();
         ((IPlantTechnicalClassTemplateManagement)this).QueryTechnicalAttribText(condition, options, _result);
         return _result;
      }

      void IPlantTechnicalClassTemplateManagement.QueryTechnicalAttribText(TechnicalAttribText condition, ElredorQueryOptions options, TechnicalAttribTextTable destination)
      {
         plantTechnicalClassTemplateManagementQueryTechnicalAttribText.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Template query pair with the same shape: a new table is filled through the interface-cast
      /// overload.
      /// </summary>
      PlantTechnicalClassTemplatesTable IPlantTechnicalClassTemplateManagement.QueryTechnicalTemplates(PlantTechnicalClassTemplates condition, ElredorQueryOptions options)
      {
         PlantTechnicalClassTemplatesTable _result = new PlantTechnicalClassTemplatesTable();
         ((IPlantTechnicalClassTemplateManagement)this).QueryTechnicalTemplates(condition, options, _result);
         return _result;
      }

      void IPlantTechnicalClassTemplateManagement.QueryTechnicalTemplates(PlantTechnicalClassTemplates condition, ElredorQueryOptions options, PlantTechnicalClassTemplatesTable destination)
      {
         plantTechnicalClassTemplateManagementQueryTechnicalTemplates.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Alphanumeric, numeric and value-definition saves each run their own command on a different
      /// record type, with no shared validation step here.
      /// </summary>
      void IPlantTechnicalClassTemplateManagement.SaveTechnicalAttribAlphaNum(ref TechnicalAttribAlphanum technicalAttribAlphaNum)
      {
         plantTechnicalClassTemplateManagementSaveTechnicalAttribAlphaNum.ExecuteNonQuery(technicalAttribAlphaNum);
      }

      void IPlantTechnicalClassTemplateManagement.SaveTechnicalAttribNumeric(ref TechnicalAttribNumeric technicalAttribNumeric)
      {
         plantTechnicalClassTemplateManagementSaveTechnicalAttribNumeric.ExecuteNonQuery(technicalAttribNumeric);
      }

      void IPlantTechnicalClassTemplateManagement.SaveTechnicalAttributeValueDefinition(ref TechnicalAttribText technicalAttributeValueDefinition)
      {
         plantTechnicalClassTemplateManagementSaveTechnicalAttributeValueDefinition.ExecuteNonQuery(technicalAttributeValueDefinition);
      }

      void IPlantTechnicalClassTemplateManagement.SaveTechnicalTemplates(ref PlantTechnicalClassTemplates plantTechnicalClassTemplates)
      {
         plantTechnicalClassTemplateManagementSaveTechnicalTemplates.ExecuteNonQuery(plantTechnicalClassTemplates);
      }

      /// <summary>
      /// Standard attribute definitions use the same Populate pattern, returning a new
      /// PlantTechnicalAttributeDefinition filled by the command.
      /// </summary>
      PlantTechnicalAttributeDefinition IPlantTechnicalAttributeDefinitionManagement.PopulateTechnicalAttribStd(PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
      {
         PlantTechnicalAttributeDefinition _result = new PlantTechnicalAttributeDefinition();
         plantTechnicalAttributeDefinitionManagementPopulateTechnicalAttribStd.ExecuteNonQuery(plantTechnicalAttributeDefinition, _result);
         return _result;
      }

      void IPlantTechnicalAttributeDefinitionManagement.PrepareTechnicalAttribStd(ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
      {
         plantTechnicalAttributeDefinitionManagementPrepareTechnicalAttribStd.ExecuteNonQuery(plantTechnicalAttributeDefinition);
      }

      /// <summary>
      /// The result table starts empty, so an empty return means the reader found no rows matching
      /// condition.
      /// </summary>
      PlantTechnicalAttributeDefinitionTable IPlantTechnicalAttributeDefinitionManagement.QueryTechnicalAttribStd(PlantTechnicalAttributeDefinition condition, ElredorQueryOptions options)
      {
         PlantTechnicalAttributeDefinitionTable _result = new PlantTechnicalAttributeDefinitionTable();
         ((IPlantTechnicalAttributeDefinitionManagement)this).QueryTechnicalAttribStd(condition, options, _result);
         return _result;
      }

      void IPlantTechnicalAttributeDefinitionManagement.QueryTechnicalAttribStd(PlantTechnicalAttributeDefinition condition, ElredorQueryOptions options, PlantTechnicalAttributeDefinitionTable destination)
      {
         plantTechnicalAttributeDefinitionManagementQueryTechnicalAttribStd.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      void IPlantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd(ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
      {
         plantTechnicalAttributeDefinitionManagementSaveTechnicalAttribStd.ExecuteNonQuery(plantTechnicalAttributeDefinition);
      }

      /// <summary>
      /// Group lookups follow the Get pattern; the returned definition is always a new object.
      /// </summary>
      PlantTechnicalGroupDefinition IPlantTechnicalGroupManagement.GetTechnicalGroup(PlantTechnicalGroupDefinition plantTechnicalGroup)
      {
         PlantTechnicalGroupDefinition _result = new PlantTechnicalGroupDefinition();
         plantTechnicalGroupManagementGetTechnicalGroup.ExecuteNonQuery(plantTechnicalGroup, _result);
         return _result;
      }

      /// <summary>
      /// Group definitions are imported like the technical classes, with the same null and non-null
      /// handling for both ref tables.
      /// </summary>
      void IPlantTechnicalGroupManagement.ImportTechnicalGroupDefinitions(ref PlantTechnicalGroupDefinitionTable technicalGrpDefns, ref LogTable logs)
      {
         ElredorDataRow parameters = new ElredorDataRow("PLANTTECHNICALGROUPMANAGEMENT_IMPORTTECHNICALGROUPDEFINITIONS_PARAMETERS");
         if (technicalGrpDefns == null)
            parameters.Columns.Add("TechnicalGrpDefns", ElredorAttributeType.Array).ContainedRecordMeta = PlantTechnicalGroupDefinition.Schema;
         else
            parameters.Add("TechnicalGrpDefns", new ElredorArrayAttribute(technicalGrpDefns));
         if (logs == null)
            parameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
         else
            parameters.Add("Logs", new ElredorArrayAttribute(logs));
         plantTechnicalGroupManagementImportTechnicalGroupDefinitions.ExecuteNonQuery(parameters);
         // A non-null input table is reloaded in place, so its original rows are replaced by
         // whatever the command returned under "TechnicalGrpDefns".
         if (technicalGrpDefns == null)
            technicalGrpDefns = (PlantTechnicalGroupDefinitionTable)(((ElredorArrayAttribute)parameters["TechnicalGrpDefns"]).GetValue());
         else
            technicalGrpDefns.LoadDataTable(((ElredorArrayAttribute)parameters["TechnicalGrpDefns"]).GetValue());
         if (logs == null)
            logs = (LogTable)(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
         else
            logs.LoadDataTable(((ElredorArrayAttribute)parameters["Logs"]).GetValue());
      }

      /// <summary>
      /// Populate for groups: input and a fresh result go to the command, and only the fresh result
      /// is returned.
      /// </summary>
      PlantTechnicalGroupDefinition IPlantTechnicalGroupManagement.PopulateTechnicalGroup(PlantTechnicalGroupDefinition plantTechnicalGroup)
      {
         PlantTechnicalGroupDefinition _result = new PlantTechnicalGroupDefinition();
         plantTechnicalGroupManagementPopulateTechnicalGroup.ExecuteNonQuery(plantTechnicalGroup, _result);
         return _result;
      }

      void IPlantTechnicalGroupManagement.PrepareTechnicalGroup(ref PlantTechnicalGroupDefinition plantTechnicalGroup)
      {
         plantTechnicalGroupManagementPrepareTechnicalGroup.ExecuteNonQuery(plantTechnicalGroup);
      }

      /// <summary>
      /// The interface cast routes through the three-argument overload so that both query forms run
      /// the same reader command.
      /// </summary>
      PlantTechnicalGroupDefinitionTable IPlantTechnicalGroupManagement.QueryTechnicalGroup(PlantTechnicalGroupDefinition condition, ElredorQueryOptions options)
      {
         PlantTechnicalGroupDefinitionTable _result = new PlantTechnicalGroupDefinitionTable();
         ((IPlantTechnicalGroupManagement)this).QueryTechnicalGroup(condition, options, _result);
         return _result;
      }

      void IPlantTechnicalGroupManagement.QueryTechnicalGroup(PlantTechnicalGroupDefinition condition, ElredorQueryOptions options, PlantTechnicalGroupDefinitionTable destination)
      {
         plantTechnicalGroupManagementQueryTechnicalGroup.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      void IPlantTechnicalGroupManagement.SaveTechnicalGroup(ref PlantTechnicalGroupDefinition plantTechnicalGroup)
      {
         plantTechnicalGroupManagementSaveTechnicalGroup.ExecuteNonQuery(plantTechnicalGroup);
      }

      /// <summary>
      /// ISO units use the Get pattern, returning a new PlantUnitOfMeasure filled by the command.
      /// </summary>
      PlantUnitOfMeasure IPlantUnitOfMeasureManagement.GetISOUnit(PlantUnitOfMeasure plantUnitOfMeasure)
      {
         PlantUnitOfMeasure _result = new PlantUnitOfMeasure();
         plantUnitOfMeasureManagementGetISOUnit.ExecuteNonQuery(plantUnitOfMeasure, _result);
         return _result;
      }

      void IPlantUnitOfMeasureManagement.PrepareISOUnit(ref PlantUnitOfMeasure plantUnitOfMeasure)
      {
         plantUnitOfMeasureManagementPrepareISOUnit.ExecuteNonQuery(plantUnitOfMeasure);
      }

      /// <summary>
      /// Unit query pair: a new PlantUnitOfMeasureTable is filled by the destination overload and
      /// returned.
      /// </summary>
      PlantUnitOfMeasureTable IPlantUnitOfMeasureManagement.QueryISOUnit(PlantUnitOfMeasure condition, ElredorQueryOptions options)
      {
         PlantUnitOfMeasureTable _result = new PlantUnitOfMeasureTable();
         ((IPlantUnitOfMeasureManagement)this).QueryISOUnit(condition, options, _result);
         return _result;
      }

      void IPlantUnitOfMeasureManagement.QueryISOUnit(PlantUnitOfMeasure condition, ElredorQueryOptions options, PlantUnitOfMeasureTable destination)
      {
         plantUnitOfMeasureManagementQueryISOUnit.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// The unit is handed to the save command as is; the ref is not reassigned, so the caller
      /// keeps the same object.
      /// </summary>
      void IPlantUnitOfMeasureManagement.SaveISOUnit(ref PlantUnitOfMeasure plantUnitOfMeasure)
      {
         plantUnitOfMeasureManagementSaveISOUnit.ExecuteNonQuery(plantUnitOfMeasure);
      }

      /// <summary>
      /// Suppliers offer only this query pair; the two-argument form wraps the destination overload
      /// with a new SupplierInfoTable.
      /// </summary>
      SupplierInfoTable ISupplierManagement.QuerySupplierInfo(SupplierInfo condition, ElredorQueryOptions options)
      {
         SupplierInfoTable _result = new SupplierInfoTable();
         ((ISupplierManagement)this).QuerySupplierInfo(condition, options, _result);
         return _result;
      }

      /// <summary>
      /// Supplier rows matching condition are written into destination by the reader, following the
      /// same query-row pattern as the other Query methods.
      /// </summary>
      void ISupplierManagement.QuerySupplierInfo(SupplierInfo condition, ElredorQueryOptions options, SupplierInfoTable destination)
      {
         supplierManagementQuerySupplierInfo.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
      }
   }
}
