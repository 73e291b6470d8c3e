/*
 * Moves technical attribute definitions between job data and the WELTADOR technical attribute
 * standard, and checks incoming rows against what is already stored. On export, rows are queried
 * either by name and description filters or by the attribute names used in class templates, and
 * each row becomes a business object instance whose Tag holds the row. On import, instances are
 * converted to rows in batches, sent to the server, and marked accepted or rejected from the
 * returned row states and log table. For analysis, QueryAttributes or QueryAttributesWithAttrNames
 * must fill the attributesInAnalyzeImport cache first, because every existence lookup searches
 * only that cache.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesignManagement;

using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Batch sizes, skip offsets, job property lookups and condition parsing come from DriverBase;
    /// this class supplies the attribute-specific queries and conversions.
    /// </summary>
    public class TechnicalAttributeDefinitionDriver : DriverBase
    {
        /// <summary>
        /// Built once in the constructor on the base class activity context; it is only used to
        /// reach the attribute management interface.
        /// </summary>
        private ServerInterface serverInterface;
        /// <summary>
        /// Server interface behind every query, prepare, save and import call in this driver.
        /// </summary>
        private IPlantTechnicalAttributeDefinitionManagement plantTechnicalAttributeDefinitionManagement;
        /// <summary>
        /// Row for the attribute most recently handled by AnalyzeImport, either the stored
        /// definition or a new one built from the import values; TechnicalAttributeObject exposes
        /// it.
        /// </summary>
        private PlantTechnicalAttributeDefinition plantTechnicalAttribute;
        /// <summary>
        /// Cache of stored definitions fetched by name for analysis; it stays null until one of the
        /// query methods runs, and each run replaces it.
        /// </summary>
        private PlantTechnicalAttributeDefinitionTable attributesInAnalyzeImport;

        /// <summary>
        /// Both the server interface and the management reference are ready once the base
        /// constructor has set up the activity context, so every method can use them.
        /// </summary>
        public TechnicalAttributeDefinitionDriver(Elredor.AccessProvider.ElredorConnection Connection)
            : base(Connection)
        {
            // Creating a reference of the WELTADOR Interface for Technical Attributes Standard.
            serverInterface = new ServerInterface(this.ActivityContext);
            plantTechnicalAttributeDefinitionManagement = serverInterface.PlantTechnicalAttributeDefinitionManagement;
        }
        
        

        #region Serialize

        /// <summary>
        /// Exports runs only when the Characteristics option is not "Standard", Attributes export
        /// is enabled and the Attribute option is "Filter"; any other combination returns without
        /// touching the manager.
        /// </summary>
        internal void SerializeByFilter(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            // if the characteristics export option is "Standard" exit, otherwise continue
            String tmpOption = ((JobDriver)serializer.JobDriver).GetJobPropertyValue("EXPORT", "Characteristics", "OPTION");
            if (tmpOption.Equals(("Standard")))
                return;

            // if the export business object attributes is false exit, otherwise continue
            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "Attributes"))
                return;

            // if export option is filter continue, otherwise exit
            String optionFilter2 = ((JobDriver)serializer.JobDriver).GetJobPropertyValue("EXPORT", "Attribute", "Option");
            // A missing Attribute option counts the same as any value other than "Filter".
            if (optionFilter2 == null || !optionFilter2.Equals("Filter"))
                return;

            // This record carries the filter conditions: GetQueryRecordForFilter attaches them to
            // it, and the same record is then used as the query in every batch.
            PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition = new PlantTechnicalAttributeDefinition();

            String queryRecordString = GetQueryRecordForFilter(serializer, plantTechnicalAttributeDefinition);

            // The count uses the SQL-like where string, while the batch queries use the condition
            // attached to the record; both come from the same two job properties.
            long countAttribute = Count(queryRecordString);
            // With no matching rows the method returns before progress is reported or a batch is
            // set up.
            if (countAttribute == 0)
                return;

            serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalAttributeDefinition);

            AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition];

            // The total count sets how many batches run; each batch fetches up to MaxRows rows,
            // skipping the rows of the earlier batches.
            InitializeDevidedQuery(serializer, countAttribute);
            for (int i = 0; i < this.DevideQueryIn; i++)
            {
                PlantTechnicalAttributeDefinitionTable plantTechnicalAttributeDefinitionTable = QueryPlantTechnicalAttributeDefinitions(plantTechnicalAttributeDefinition, this.MaxRows, this.SkipRows(i));

                foreach (PlantTechnicalAttributeDefinition attributeTDe in plantTechnicalAttributeDefinitionTable.Rows)
                {
                    BusinessObjectInstance instance = new BusinessObjectInstance(businessObject);
                    InitializeColumnProperties(instance, attributeTDe);

                    // Keeping the server row in Tag lets later steps reach the original definition
                    // from the exported instance.
                    instance.Tag = attributeTDe;
                    businessObjectManager.BusinessObjects.Add(instance);
                }
            }
            FinalizeDevidedQuery();
        }

        /// <summary>
        /// Private overload that only pulls the job driver out of the serializer.
        /// </summary>
        private String GetQueryRecordForFilter(DatabaseSerialization serializer, PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
        {
            JobDriver jobDriver = (JobDriver)serializer.JobDriver;
            return GetQueryRecordForFilter(jobDriver, plantTechnicalAttributeDefinition);
        }
        /// <summary>
        /// Public entry that builds a throwaway query record, so callers get only the where string
        /// and not the attached condition.
        /// </summary>
        public String GetQueryRecordForFilter(JobDriver driver)
        {
            PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition = new PlantTechnicalAttributeDefinition();
            return GetQueryRecordForFilter(driver, plantTechnicalAttributeDefinition);
        }

        /// <summary>
        /// Builds one AND-joined where string from the name and description filters and, through
        /// the ref parameter, one combined condition that is attached to the given record.
        /// </summary>
        private String GetQueryRecordForFilter(JobDriver driver, PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
        {
            String where = null;
            ElredorCondition condition = null;

            // Business Object filter attribute name
            // Business Object filter attribute description
            String filterAttributeName = driver.GetJobPropertyValue("EXPORT", "Attribute", "ATTRIBUTE");
            String filterAttributeDescription = driver.GetJobPropertyValue("EXPORT", "Attribute", "ATTRIBUTE_DESC");

            where = AddNewAndPart(where, ParseConditionString(ref condition, filterAttributeName, plantTechnicalAttributeDefinition.Columns["ATTRIBUTE"], "ATTRIBUTE"));
            where = AddNewAndPart(where, ParseConditionString(ref condition, filterAttributeDescription, plantTechnicalAttributeDefinition.Columns["ATTRIB_DESC"], "ATTRIB_DESC"));

            // Attaching the condition here is what restricts the later batch queries; the caller
            // uses the returned string only for counting.
            plantTechnicalAttributeDefinition.AddCondition(condition);

            return where;
        }

        /// <summary>
        /// Exports the definitions referenced by already exported class templates, then rewrites
        /// the template references to point at the new instances' IDs.
        /// </summary>
        internal void SerializeByTemplates(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            // If no characteristic then we have to do the standard things
            String tmpOption = ((JobDriver)serializer.JobDriver).GetJobPropertyValue("EXPORT", "Characteristics", "OPTION");
            // With the "Standard" Characteristics option the gates below are skipped and the
            // export always runs; otherwise Attributes export must be enabled and the Attribute
            // option must be "Template".
            if (!tmpOption.Equals(("Standard")))
            {
                // if the export business object attributes is false exit, otherwise continue
                if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "Attributes"))
                    return;

                String optionTemplates3 = ((JobDriver)serializer.JobDriver).GetJobPropertyValue("EXPORT", "Attribute", "Option");
                if (optionTemplates3 == null || !optionTemplates3.Equals("Template"))
                    return;
            }

            serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalAttributeDefinition);
            AIBusinessObject businessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition];

            // The class templates must already be in the manager, since their Tags supply the
            // attribute names to export.
            BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassTemplate];
            BusinessObjectInstance instance;
            StringCollection attributes = new StringCollection();

            if (instances != null)
            {
                for (int i = 0; i < instances.Length; i++)
                {
                    instance = instances[i];
                    PlantTechnicalClassTemplates templates = (PlantTechnicalClassTemplates)instance.Tag;
                    String tmpStr = templates.Attribute.GetValue();
                    // Each name goes in once, so a name shared by several templates is queried and
                    // exported only once.
                    if (!attributes.Contains(tmpStr))
                        attributes.Add(tmpStr);
                }

                // Maps each exported attribute name to its new instance's BusinessObjectID, for
                // rewiring the template references below.
                Hashtable tmp = new Hashtable();

                InitializeDevidedQuery(serializer, attributes.Count);
                for (int j = 0; j < this.DevideQueryIn; j++)
                {
                    // This overload pages through the name list itself: the skip value is an index
                    // into attributes, and each call queries the next slice of names.
                    PlantTechnicalAttributeDefinitionTable plantTechnicalAttributeDefinitionTable = QueryPlantTechnicalAttributeDefinitions(attributes, this.MaxRows, this.SkipRows(j));

                    foreach (PlantTechnicalAttributeDefinition attributeTDe in plantTechnicalAttributeDefinitionTable.Rows)
                    {
                        instance = new BusinessObjectInstance(businessObject);
                        InitializeColumnProperties(instance, attributeTDe);

                        tmp.Add(attributeTDe.Attribute.GetValue(), instance.BusinessObjectID);

                        instance.Tag = attributeTDe;
                        businessObjectManager.BusinessObjects.Add(instance);
                    }
                }

                // Replaces each template's attribute reference, and the references of its value
                // definitions, with the exported instance IDs; a name with no exported row gets
                // null from the Hashtable.
                for (int i = 0; i < instances.Length; i++)
                {
                    instance = instances[i];
                    PlantTechnicalClassTemplates templates = (PlantTechnicalClassTemplates)instance.Tag;
                    instance.Properties["Attribute"].Value = tmp[templates.Attribute.GetValue()];

                    BusinessObjectInstanceCollection temp = (BusinessObjectInstanceCollection)instance.Properties["TechnicalAttributeValueDefinitions"].Value;
                    for (int j = 0; j < temp.Count; j++)
                    {
                        BusinessObjectInstance tmpInstance = temp[j];

                        // Refer values
                        PlantTechnicalAttributeValueDefinition plantTechnicalAttributeValueDefinition = (PlantTechnicalAttributeValueDefinition)tmpInstance.Tag;
                        tmpInstance.Properties["Attribute"].Value = tmp[plantTechnicalAttributeValueDefinition.Attribute.GetValue()];
                    }
                }
                FinalizeDevidedQuery();
            }

        }

        #endregion

        #region Deserialize
        /// <summary>
        /// Imports the TechnicalAttributeDefinition instances in batches and returns false when
        /// import is not enabled, when there is nothing to import, or when a server import call
        /// throws.
        /// </summary>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            // Exit if the business object is not checked for import
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "Attributes", "IMPORT"))
                return false;
            
            // Getting objects to deserialize
            BusinessObjectInstance[] instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition];
            // No instances of this type in the manager means there is nothing to import.
            if (instances == null)
                return false;

            serializer.OnSerializationProgress(AIBusinessObjectType.TechnicalAttributeDefinition);
            serializer.OnSubSerializationStart(instances.Length);

            BusinessObjectInstance instance;
            PlantTechnicalAttributeDefinition attributeTDe = null;
            PlantTechnicalAttributeDefinitionTable plantTechnicalAttributeDefinitionTable = null;
            Hashtable alreadyAdded = new Hashtable();


            InitializeDevidedQuery(serializer, instances.Length);
            for (int i = 0; i < DevideQueryIn; i++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.TechnicalAttributeDefinition);
                ArrayList order = new ArrayList();
                // The duplicate map and the order list are rebuilt for each batch, so repeats are
                // caught only within the same batch.
                alreadyAdded.Clear();
                plantTechnicalAttributeDefinitionTable = new PlantTechnicalAttributeDefinitionTable();


                // Batch i covers instances from MaxRows*i up to MaxRows*(i+1), and the last batch
                // runs to the end of the array: with MaxRows 100 and 250 instances in three
                // batches, the last covers 200 to 249.
                int MaxSize = (serializer.MaxRows * (i + 1));
    
                if (i.Equals(DevideQueryIn - 1))
                    MaxSize = instances.Length;

                for (int j = (serializer.MaxRows * (i)); j < MaxSize; j++)
                {
                    instance = instances[j];
                    attributeTDe = PrepairTechnicalAttribute(instance);

                    // alreadyAdded maps a name to its index in instances, so results can be
                    // matched back to instances; order holds names in submission order for reading
                    // the log.
                    if (!alreadyAdded.Contains(attributeTDe.Attribute.GetValue()))
                    {
                        plantTechnicalAttributeDefinitionTable.Add(attributeTDe);
                        order.Add(attributeTDe.Attribute.GetValue());
                        alreadyAdded.Add(attributeTDe.Attribute.GetValue(), j);
                    }
                    else
                    {
                        LogManager.Instance().LogWarning(LogFlow.ImportToLocalDB, LogType.Result, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", Translator.LoadString("BusinessObjectType.Attributes"), attributeTDe.Attribute.GetValue()));
                        // A repeated name is not sent to the server, and its instance is marked
                        // rejected.
                        instance.ImportState = AIBusinessObjectImportState.RejectedWithError;
                    }
                }

                PlantTechnicalAttributeDefinitionTable plantTechnicalAttributeDefinitionTable2 = null;
                LogTable logTable = new LogTable();
                try
                {
                    // Call WELTADOR to do the actual Deserialization.
                    plantTechnicalAttributeDefinitionManagement.ImportTechnicalAttributeDefinition(ref plantTechnicalAttributeDefinitionTable, ref logTable);
                    plantTechnicalAttributeDefinitionTable2 = plantTechnicalAttributeDefinitionTable;
                }
                catch (Exception ex)
                {
                    LogManager.Instance().LogError(LogFlow.ImportToLocalDB, LogType.Result, ex);
                    // An exception ends the whole import at once, so later batches are skipped and
                    // this batch's sub-progress is not finished.
                    return false;
                }

                foreach (Weltador.Application.PlantDesignManagement.Log record in logTable.Rows)
                {
                    if (!(record.Message).GetValue().Equals(""))
                    {
                        // The log ID is parsed as a zero-based position in order, which turns the
                        // log row back into the name of the attribute it refers to.
                        LogManager.Instance().LogError(LogFlow.ImportToLocalDB, LogType.Result, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", Translator.LoadString("AIBOType.TechnicalAttributeDefinition"), order[int.Parse((record.LogID).GetValue())].ToString()), new Exception((record.Message).GetValue()));
                   }
                }

                if (plantTechnicalAttributeDefinitionTable2 != null)
                {
                    // The instance array is read again from the manager, and the indexes kept in
                    // alreadyAdded point into it.
                    instances = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalAttributeDefinition];

                    for (int j = 0; j < (plantTechnicalAttributeDefinitionTable2).Count; j++)
                    {
                        attributeTDe = plantTechnicalAttributeDefinitionTable2[j];

                        int index;
                        try
                        {
                            // A name missing from the map gives null, and the cast to int throws,
                            // so the catch below logs the row as missing and moves on.
                            index = (int)alreadyAdded[attributeTDe.Attribute.GetValue()];
                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.ImportToLocalDB, LogType.Result, Translator.LoadString("TEXT_ERROR_BO_IMPORT", Translator.LoadString("BusinessObjectType.Attributes"), attributeTDe.Attribute.GetValue()), new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", Translator.LoadString("BusinessObjectType.Attributes"))));
                            continue;
                        }
                        instance = instances[index];

                        // Added rows are accepted and the instance's Tag moves to the stored row;
                        // Unchanged rows are rejected; other row states leave the instance's
                        // import state as it was.
                        if (attributeTDe.RowState.Equals(ElredorDataRowState.Added))
                        {
                            instance.ImportState = AIBusinessObjectImportState.Accepted;
                            instance.Tag = attributeTDe;
                        }
                        else if (attributeTDe.RowState.Equals(ElredorDataRowState.Unchanged))
                            instance.ImportState = AIBusinessObjectImportState.RejectedWithError;
                    }
                }
                serializer.OnSubSerializationFinnish();
            }

            return true;
           }



        

        #endregion

        #region  techAttr

        /// <summary>
        /// Checks one import row for analysis: it sets the identifier, and when mandatory values
        /// are present either builds a new definition or compares against the cached stored one.
        /// </summary>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
        {
            plantTechnicalAttribute = new PlantTechnicalAttributeDefinition();
            // BusinessObject and Identifier are set before the mandatory check, so an empty record
            // and the identifier are in place even when the check fails.
            BusinessObject = plantTechnicalAttribute;
            Identifier = GetIdentifier(paramValues);

            if (CheckMandatoryValues(paramValues))
            {
                String attrName = ((Hashtable)paramValues["Instance"])["ATTRIBUTE"].ToString();
                // The lookup reads only the cache, so without an earlier QueryAttributes call
                // every attribute is treated as new.
                plantTechnicalAttribute = ExistPlantTechnicalAttributeDefinition(attrName);

                if (plantTechnicalAttribute == null)
                {
                    // the analysed row (the new one, else the stored one) is what templates and groups read
                    BusinessObject = plantTechnicalAttribute = new PlantTechnicalAttributeDefinition();

                    // createBusinessObject fills the new record from paramValues.
                    createBusinessObject(plantTechnicalAttribute, paramValues);

                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.CommodityCodeLink.ToString()), Translator.LoadString("TEXT_AI_NEW_TOBEIMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.CommodityCodeLink.ToString()), attrName));
                }
                else
                {

                    // The stored row becomes BusinessObject first, then its properties are
                    // compared with the incoming values.
                    AnalyseInstanceProperties(BusinessObject = plantTechnicalAttribute, paramValues, migrationDriver, AIBusinessObjectType.TechnicalAttributeDefinition);
                }

            }
        }

        /// <summary>
        /// True only when the name is in the analysis cache; the server itself is not queried.
        /// </summary>
        public bool ExistTechnicalAttributeDefinition(String attribute)
        {
            return (ExistPlantTechnicalAttributeDefinition(attribute) != null);
        }

        /// <summary>
        /// Returns the cached definition's description, or an empty string when the name is not
        /// cached.
        /// </summary>
        public String GetAttributeDescription(String attribute)
        {
            PlantTechnicalAttributeDefinition attributeDef = ExistPlantTechnicalAttributeDefinition(attribute);

            if (attributeDef != null)
            {
                return attributeDef.AttribDesc.GetValue();
            }

            return "";
        }

        /// <summary>
        /// Fills the analysis cache from rows whose "Instance" table holds an ATTRIBUTE value,
        /// querying the names in slices of GetMaxRows.
        /// </summary>
        public void QueryAttributes(ArrayList attributes)
        {
            StringCollection attributeNames = new StringCollection();
            int i;

            attributesInAnalyzeImport = new PlantTechnicalAttributeDefinitionTable();
            int maxRows = int.Parse(GetMaxRows());

            for (i = 0; i < attributes.Count; i++)
            {
                String attrName = ((Hashtable)((Hashtable)attributes[i])["Instance"])["ATTRIBUTE"].ToString();
                attributeNames.Add(attrName);
            }
            // Number of slices is the row count divided by maxRows, rounded up: 250 rows with
            // maxRows 100 give 3 slices, of 100, 100 and 50 names; no rows give 0 slices and an
            // empty cache.
            double devideQueryIn2 = Math.Ceiling((double)attributes.Count / maxRows);
            for (int j = 0; j < (int)devideQueryIn2; j++)
            {
                PlantTechnicalAttributeDefinitionTable attributesInAnalyzeImportTemp = QueryPlantTechnicalAttributeDefinitions(attributeNames, maxRows, maxRows * j);
                for (int k = 0; k < attributesInAnalyzeImportTemp.Rows.Count; k++)
                {
                    PlantTechnicalAttributeDefinition attributeTDe = (PlantTechnicalAttributeDefinition)attributesInAnalyzeImportTemp.Rows[k];
                    // Results from all slices pile up in the one table created above, so the cache
                    // holds every stored match.
                    this.attributesInAnalyzeImport.Add(attributeTDe);

                }
            }
        }

        /// <summary>
        /// Same slicing as QueryAttributes, but each list element is taken directly as an attribute
        /// name.
        /// </summary>
        private void QueryAttributesWithAttributeNames(ArrayList attributes)
        {
            StringCollection attributeNames = new StringCollection();
            int i;

            attributesInAnalyzeImport = new PlantTechnicalAttributeDefinitionTable();
            int maxRows = int.Parse(GetMaxRows());

            for (i = 0; i < attributes.Count; i++)
            {
                attributeNames.Add(attributes[i].ToString());
            }
            double devideQueryIn2 = Math.Ceiling((double)attributes.Count / maxRows);
            for (int j = 0; j < (int)devideQueryIn2; j++)
            {
                PlantTechnicalAttributeDefinitionTable attributesInAnalyzeImportTemp = QueryPlantTechnicalAttributeDefinitions(attributeNames, maxRows, maxRows * j);
                for (int k = 0; k < attributesInAnalyzeImportTemp.Rows.Count; k++)
                {
                    PlantTechnicalAttributeDefinition attributeTDe = (PlantTechnicalAttributeDefinition)attributesInAnalyzeImportTemp.Rows[k];
                    this.attributesInAnalyzeImport.Add(attributeTDe);

                }
            }
        }

        /// <summary>
        /// Refreshes the cache from a plain list of names and returns it.
        /// </summary>
        public PlantTechnicalAttributeDefinitionTable QueryAttributesWithAttrNames(ArrayList attributes)
        {
            QueryAttributesWithAttributeNames(attributes);
            return attributesInAnalyzeImport;
        }


        #endregion

        #region Aux methods

        /// <summary>
        /// Counts rows of the TECHNICAL_ATTRIB_STD table that match the given where string.
        /// </summary>
        internal long Count(String sWhere)
        {
            return CountExecute("TECHNICAL_ATTRIB_STD", sWhere);
        }
        
        /// <summary>
        /// Counts the distinct ATTRIBUTE values in the templates table, so a repeated name counts
        /// once; a null table gives 0.
        /// </summary>
        internal int CountAttributeForTemplates(ElredorDataTable templatesTable)
        {
            ArrayList processMembers = new ArrayList();

            if (templatesTable != null)
            {
                for (int i = 0; i < templatesTable.Rows.Count; i++)
                {
                    ElredorDataColumn attribute = templatesTable.Rows[i].Columns["ATTRIBUTE"];
                    String attributeValue = attribute.GetValue(templatesTable.Rows[i]).ToString();
                    if (!processMembers.Contains(attributeValue))
                        processMembers.Add(attributeValue);
                }

                return processMembers.Count;
            }
            return 0;
            
        }

        /// <summary>
        /// Keeps aggregate and array columns out of query results and returns the same view so the
        /// caller can cast it back to its row type.
        /// </summary>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            foreach (ElredorDataColumn col in view.Columns)
            {
                if ((col.Type).Equals(ElredorAttributeType.Aggregate) || (col.Type).Equals(ElredorAttributeType.Array))
                    view[col.Name].ExcludeQueryResult();
            }
            return view;
        }
        #endregion

        #region Aux methods (techAttr)

        /// <summary>
        /// Labels an import row for messages as its attribute name in brackets, falling back to its
        /// GUID in brackets when the name is null or empty.
        /// </summary>
        private string GetIdentifier(Hashtable paramValues)
        {
            Object strAttributeName = ((Hashtable)paramValues["Instance"])["ATTRIBUTE"];

            if (strAttributeName == null || strAttributeName.ToString().Equals(""))
                return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";

            return "[" + strAttributeName.ToString() + "]";
        }

       
        /// <summary>
        /// Builds an unsaved definition from an instance's properties: a null name or description
        /// becomes an empty string, and a null or empty type becomes the NUMERIC default.
        /// </summary>
        private PlantTechnicalAttributeDefinition PrepairTechnicalAttribute(BusinessObjectInstance attrInstance)
        {
            PlantTechnicalAttributeDefinition attrTechnical = new PlantTechnicalAttributeDefinition();

            attrTechnical.Attribute.SetValue(attrInstance.Properties["Attribute"].Value == null ? "" : attrInstance.Properties["Attribute"].Value.ToString());
            attrTechnical.AttribDesc.SetValue(attrInstance.Properties["Description"].Value == null ? "" : attrInstance.Properties["Description"].Value.ToString());

            if ((attrInstance.Properties["Type"].Value == null) || (attrInstance.Properties["Type"].Value).Equals(""))
            {
                attrTechnical.AttribType.SetValue(NUMERIC);
            }
            else
            {
                attrTechnical.AttribType.SetValue(attrInstance.Properties["Type"].Value.ToString());
            }

            return attrTechnical;
        }
        #endregion

        #region TechAttr methods

        /// <summary>
        /// Queries the stored definitions for one slice of names: from skipRows up to skipRows +
        /// maxRows, cut at the list end.
        /// </summary>
        private PlantTechnicalAttributeDefinitionTable QueryPlantTechnicalAttributeDefinitions(StringCollection attributeNames, int maxRows, int skipRows)
        {

            PlantTechnicalAttributeDefinition attributeDefinitionQueryRecord = new PlantTechnicalAttributeDefinition();
            attributeDefinitionQueryRecord = (PlantTechnicalAttributeDefinition)excludeAllAggregates(attributeDefinitionQueryRecord);

            // This is a chunk of attributes from which we want to fetch the attribute descriptions
            int toIndex = skipRows + maxRows;
            if (toIndex > attributeNames.Count)
                toIndex = attributeNames.Count;

            // If skipRows is at or past the end of the list, toIndex equals skipRows and the slice
            // is empty.
            String[] chunkAttributes = new String[toIndex - skipRows];

            for (int i = skipRows; i < toIndex; i++)
            {
                chunkAttributes[i - skipRows] = attributeNames[i];
            }

            ArrayList elredorSimpleConditions = new ArrayList();
            ArrayList attrList = new ArrayList();
            ArrayList tmpall = new ArrayList();

            int pos = 0;
            int loops = 0;
            // A slice longer than MAXROWSINCONDITION is split into several ValueIn conditions
            // joined by OR; with a limit of 100, 250 names give loops 2, two conditions of 100 and
            // a third of 50.
            if (chunkAttributes.Length != 0 && chunkAttributes.Length > AIConstants.MAXROWSINCONDITION)
            {
                loops = chunkAttributes.Length / AIConstants.MAXROWSINCONDITION;

                tmpall.AddRange(chunkAttributes);

                for (int i = 1; i <= loops; i++)
                {
                    attrList = tmpall.GetRange(pos, AIConstants.MAXROWSINCONDITION);
                    elredorSimpleConditions.Add(new ElredorSimpleCondition(attributeDefinitionQueryRecord.Columns["ATTRIBUTE"], ElredorConditionOperatorType.ValueIn, attrList.ToArray(typeof(String))));
                    pos = pos + AIConstants.MAXROWSINCONDITION;
                }

                // Any names left after the full groups form one last, shorter group starting at
                // pos.
                if (loops * AIConstants.MAXROWSINCONDITION < tmpall.Count)
                {
                    attrList = tmpall.GetRange(pos, tmpall.Count - loops * AIConstants.MAXROWSINCONDITION);
                    elredorSimpleConditions.Add(new ElredorSimpleCondition(attributeDefinitionQueryRecord.Columns["ATTRIBUTE"], ElredorConditionOperatorType.ValueIn, attrList.ToArray(typeof(String))));
                }

            }
            // Only specific businessObjects should be fetched from WELTADOR
            if (chunkAttributes.Length != 0)
            {
                // loops is non-zero only when the slice was split, so shorter slices get a single
                // ValueIn condition on the whole array.
                if (loops != 0)
                {
                    foreach (ElredorSimpleCondition cond in elredorSimpleConditions)
                        attributeDefinitionQueryRecord.AddCondition(cond, ElredorConditionCategoryType.Or);

                }
                else
                {
                    ElredorSimpleCondition fsc = new ElredorSimpleCondition(attributeDefinitionQueryRecord.Columns["ATTRIBUTE"], ElredorConditionOperatorType.ValueIn, chunkAttributes);
                    attributeDefinitionQueryRecord.AddCondition(fsc);
                }
            }


            // Paging was done on the name list, so this query asks for up to MaxRows rows from the
            // start.
            return QueryPlantTechnicalAttributeDefinitions(attributeDefinitionQueryRecord);
        }

        /// <summary>
        /// Paged query used by the filter export; on failure it logs and returns null instead of
        /// throwing.
        /// </summary>
        private PlantTechnicalAttributeDefinitionTable QueryPlantTechnicalAttributeDefinitions(PlantTechnicalAttributeDefinition attributeDefinitionQueryRecord, int maxRows, int skipRows)
        {
            try
            {

                return plantTechnicalAttributeDefinitionManagement.QueryTechnicalAttribStd(attributeDefinitionQueryRecord, new ElredorQueryOptions(maxRows, skipRows));

            }
            catch (Exception exc)
            {
                LogManager.Instance().LogError(LogFlow.ImportToLocalDB, LogType.Result, exc);
            }
            return null;
        }

        /// <summary>
        /// Unpaged query that rethrows failures as a new exception, with the caught exception's
        /// InnerException as its inner exception.
        /// </summary>
        private PlantTechnicalAttributeDefinitionTable QueryPlantTechnicalAttributeDefinitions(PlantTechnicalAttributeDefinition attributeDefinitionQueryRecord)
        {
            try
            {
                return plantTechnicalAttributeDefinitionManagement.QueryTechnicalAttribStd(attributeDefinitionQueryRecord, new ElredorQueryOptions(MaxRows, 0));
            }
            catch (Exception error)
            {
                throw new Exception("WELTADOR Error: Method failure: QueryPlantTechnicalAttributeDefinitions()", error.InnerException);
            }
        }

        /// <summary>
        /// Lets the server fill defaults into the record through ref, and rethrows failures wrapped
        /// in the same way as the query above.
        /// </summary>
        private void PreparePlantTechnicalAttributeDefinitions(ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
        {
            try
            {
                plantTechnicalAttributeDefinitionManagement.PrepareTechnicalAttribStd(ref plantTechnicalAttributeDefinition);
            }
            catch (Exception error)
            {
                throw new Exception("WELTADOR Error: Method failure: PreparePlantTechnicalAttributeDefinitions()", error.InnerException);
            }
        }

        /// <summary>
        /// Public wrapper that logs a preparation failure and returns, so the record may come back
        /// without server defaults.
        /// </summary>
        public void PrepareTechnicalAttributeDefinitions(ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
        {
            // This is done to ensure that default values will not be overridden when new object is added.
            plantTechnicalAttributeDefinition.RequestDefaultValues();

            // Get default values from WELTADOR
            try
            {
                PreparePlantTechnicalAttributeDefinitions(ref plantTechnicalAttributeDefinition);
            }
            catch (Exception exc)
            {
                LogManager.Instance().LogError(LogFlow.ImportToLocalDB, LogType.Result, exc);
            }
        }

        /// <summary>
        /// Saves through ref so the record reflects what the server stored; it returns false after
        /// logging any failure.
        /// </summary>
        private Boolean SavePlantTechnicalAttributeDefinition(ref PlantTechnicalAttributeDefinition plantTechnicalAttributeDefinition)
        {
            try
            {
                plantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd(ref plantTechnicalAttributeDefinition);
            }
            catch (Exception exc)
            {
                LogManager.Instance().LogError(LogFlow.ImportToLocalDB, LogType.Result, exc);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Linear search of the analysis cache by exact attribute name; it returns the first match,
        /// or null when the cache is empty or has not been filled.
        /// </summary>
        private PlantTechnicalAttributeDefinition ExistPlantTechnicalAttributeDefinition(String attribute)
        {
            if (attributesInAnalyzeImport != null)
            {
                foreach (PlantTechnicalAttributeDefinition att in attributesInAnalyzeImport.Rows)
                {
                    if ((att.Attribute).GetValue().Equals(attribute))
                        return att;

                }
            }
            return null;

        }



        #endregion
        /// <summary>
        /// Row chosen by the last AnalyzeImport call, whether new or stored.
        /// </summary>
        public PlantTechnicalAttributeDefinition TechnicalAttributeObject
        {
            get { return plantTechnicalAttribute; }
        }
        /// <summary>
        /// Cache from the last name query, or null before any query has run.
        /// </summary>
        public PlantTechnicalAttributeDefinitionTable AttributesInAnalyzeImport
        {
            get
            {
                if (attributesInAnalyzeImport != null)
                {
                    return attributesInAnalyzeImport;
                }

                return null;
            }
        }

    }
}
