/*
 * Moves design-part technical specifications between the Elredor data store and the
 * business-object model of a plant design migration. Serialize reads specifications for design
 * parts already in the manager, in batches of key references, and turns each row into an instance
 * linked to its design part. Deserialize builds specification rows from instances, imports them in
 * batches through the server management interface and writes back per-instance import states. The
 * analyze side depends on call order: QueryDesignPartCharacteristics and
 * GetAttributesInDesignPartChars fill the cached fields designPartCharsInAnalyzeImport and
 * attrsNotImported, which AnalyzeImport and its attribute check later search. Count fills
 * queriedRecordsForAnalyse, which the TechnicalClasses and AttNum properties read.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// DesignPartTechnicalSpecificationDriver class
    /// </summary>
    public class DesignPartTechnicalSpecificationDriver : DriverBase
    {
        /// <summary>
        /// Created once in the constructor from the base ActivityContext. It supplies the
        /// specification management used throughout this class and, in QueryDesignPartKeyRefs, the
        /// design part management.
        /// </summary>
        private ServerInterface                         serverInterface;
        /// <summary>
        /// Server-side management taken from serverInterface. Every query, prepare, import and save
        /// of technical object specifications in this class goes through it.
        /// </summary>
        private IPlantObjectTechnicalSpecificationManagement designPartTechnicalSpecificationManagement;
        /// <summary>
        /// Holds the result of the last Count call that had a non-empty key list. TechnicalClasses
        /// and AttNum read from it, so they reflect only that query.
        /// </summary>
        private TechnicalObjectSpecificationTable       queriedRecordsForAnalyse;
        /// <summary>
        /// Specification under analysis in AnalyzeImport. It is reset to a new empty object on each
        /// call, then replaced by the matching cached row or by another fresh object.
        /// </summary>
        private TechnicalObjectSpecification            plantDesignPartTechSpec;
        /// <summary>
        /// Cache filled by QueryDesignPartCharacteristics and searched by
        /// ExistPlantDesignPartTechnicalSpecification. While it is null, every analyzed
        /// specification is reported as new.
        /// </summary>
        private TechnicalObjectSpecificationTable       designPartCharsInAnalyzeImport;
        /// <summary>
        /// Holds database attribute definitions whose names are referenced by imported
        /// specifications but are not defined in the import file. GetAttributesInDesignPartChars
        /// fills it and ExistAttribute searches it.
        /// </summary>
        private PlantTechnicalAttributeDefinitionTable  attrsNotImported;

        /// <summary>
        /// Creates a new DesignPartTechnicalSpecificationDriver and assigns it a given connection to data storage. 
        /// </summary>
        /// <param name="Connection">An object determining a connection to the data storage.</param>
        public DesignPartTechnicalSpecificationDriver(Weltador.Elredor.AccessProvider.ElredorConnection Connection)
            : base(Connection)
        {
            // ActivityContext comes from the base class after base(Connection) has run, so the
            // server interface is built on this driver's connection context.
            serverInterface = new ServerInterface(ActivityContext);
            designPartTechnicalSpecificationManagement = serverInterface.PlantObjectTechnicalSpecificationManagement;
        }

        /// <summary>
        /// Serializes DesignPart instances
        /// </summary>
        /// <param name="serializer">The serializer driver object</param>
        /// <param name="businessObjectManager">The business object manager object</param>
        /// <returns></returns>
        internal bool Serialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            TechnicalAttributeValueDriver attributeValueDriver;
            BusinessObjectInstance businessObjectInstance;
            AIBusinessObject aiBusinessObject;

            // Lets the serializer check for an abort before any query is issued.
            serializer.OnCheckingAbort();

            // Returns false without touching the manager when the job does not export the
            // DesignPartChars business object.
            if (!ExportBusinessObject((JobDriver)serializer.JobDriver, "DesignPartChars"))
            {
                return false;
            }

            // Progress is reported once for the whole type, before the batches run.
            serializer.OnSerializationProgress(AIBusinessObjectType.DesignPartTechnicalSpecification);

            // This schema definition is the template for every instance created in the loop below.
            aiBusinessObject = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.DesignPartTechnicalSpecification];

            attributeValueDriver = new TechnicalAttributeValueDriver(this.ElredorConnection);

            // Specifications are looked up only for design parts already present in the manager,
            // so design parts must be serialized first. Each design part instance's Tag holds the
            // PlantDesignPart that the batch query reads its KEY_REF from.
            BusinessObjectInstance[] designPartInstances    = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPart];

            // Without design parts there is nothing to attach specifications to, and the method
            // reports false rather than an empty success.
            if (designPartInstances == null)
            {
                return false;
            }

            // Splits the design part list into DevideQueryIn batches of at most MaxRows key
            // references each, which keeps each KEY_REF value-in condition bounded.
            InitializeDevidedQuery(serializer, designPartInstances.Length);
            for (int i = 0; i < DevideQueryIn; i++)
            {
                // SkipRows(i) gives the start of batch i within designPartInstances, and the
                // helper clamps the last batch to the array length. A null table means the query
                // failed and was already logged, so that batch adds nothing.
                TechnicalObjectSpecificationTable designPartTechnicalSpecificationTable = QueryDesignPartTechnicalSpecification(designPartInstances, MaxRows, SkipRows(i));
                if (designPartTechnicalSpecificationTable != null)
                {
                    foreach (TechnicalObjectSpecification designPartTechnicalSpecification in designPartTechnicalSpecificationTable.Rows)
                    {
                        // One instance is created per specification row, so a design part with
                        // several technical classes gets several instances.
                        businessObjectInstance = new BusinessObjectInstance(aiBusinessObject);

                        // Copies the row's column values onto the instance properties before the
                        // two reference properties below are filled.
                        InitializeColumnProperties(businessObjectInstance, designPartTechnicalSpecification);
                       
                        //Serialize Design Part
                        businessObjectInstance.Properties["DesignPart"].Value = serializer.FindInstance(serializer.DesignPartsByKeyRef, (designPartTechnicalSpecification.KeyRef.GetValue()));

                        //Serialize TechnicalAttributeValues
                        businessObjectInstance.Properties["TechnicalAttributeValues"].Value = attributeValueDriver.Serialize(businessObjectManager, designPartTechnicalSpecification);
                        
                        // Each specification is added as its own instance of this type;
                        // Deserialize later reads these instances back by type.
                        businessObjectManager.BusinessObjects.Add(businessObjectInstance);
                    }
                }
            }
            // Closes the batching started by InitializeDevidedQuery once every batch has been
            // processed.
            FinalizeDevidedQuery();

            return true;
        }

        /// <summary>
        /// Deserializes designPart instances
        /// </summary>
        /// <param name="serializer">The serializer driver object</param>
        /// <param name="businessObjectManager">The business object manager object</param>
        /// <returns></returns>
        internal bool Deserialize(DatabaseSerialization serializer, BusinessObjectManager businessObjectManager)
        {
            serializer.OnCheckingAbort();

            // Import runs only when the job has DesignPartChars checked for IMPORT. Otherwise the
            // method returns false and no instance states change.
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "DesignPartChars", "IMPORT"))
            {
                return false;
            }

            // Instances are read from the manager in file order. Positions in this array are what
            // instancesHashtable stores and what the result loop indexes back into.
            BusinessObjectInstance[] designPartChars = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPartTechnicalSpecification];

            if (designPartChars == null)
            {
                return false;
            }

            serializer.OnSerializationProgress(AIBusinessObjectType.DesignPartTechnicalSpecification);
            // Announces the total instance count for the progress steps raised once per batch
            // below.
            serializer.OnSubSerializationStart(designPartChars.Length);

            TechnicalAttributeValueDriver attributeValueDriver = new TechnicalAttributeValueDriver(this.ElredorConnection);

            BusinessObjectInstance designPartCharsInstance;
            TechnicalObjectSpecification designPartCharsPara;

            PlantDesignPart plantDesignPart;

            //initialize string variables
            string assemblyId = "";
            // Rebuilt for every batch, so each import call sends only that batch's rows.
            TechnicalObjectSpecificationTable designPartCharParasTable = null;
            // Maps "TechnicalClass-KeyValue" to the instance's index in designPartChars. It is
            // cleared per batch, so duplicates are detected only within one batch.
            Hashtable instancesHashtable = new Hashtable();

            InitializeDevidedQuery(serializer, designPartChars.Length);
            for (int i = 0; i < DevideQueryIn; i++)
            {
                serializer.OnSubSerializationProgress(AIBusinessObjectType.DesignPartTechnicalSpecification);
                // Holds one composite key per queued row, in the same order as
                // designPartCharParasTable, so an import log entry's LogID can index into it.
                ArrayList keyValuesList = new ArrayList();
                instancesHashtable.Clear();

                designPartCharParasTable = new TechnicalObjectSpecificationTable();

                // Batch i covers indexes from MaxRows*i up to end, and the last batch takes
                // everything left. For example, with MaxRows 100, 250 instances and three batches,
                // the ranges are 0–99, 100–199 and 200–249.
                int end = serializer.MaxRows * (i + 1);
                if (i.Equals(DevideQueryIn - 1))
                {
                    end = designPartChars.Length;
                }

                for (int j = serializer.MaxRows * i; j < end; j++)
                {
                    designPartCharsInstance = designPartChars[j];

                    // The DesignPart property holds the GUID of the referenced design part
                    // instance; that instance's Tag is the PlantDesignPart row.
                    plantDesignPart = (PlantDesignPart)businessObjectManager.FindObjectByGUID(AIBusinessObjectType.DesignPart, designPartCharsInstance.Properties["DesignPart"].Value.ToString()).Tag;

                    // Without a stored design part no key value can be built, so the instance is
                    // marked Replaced and left out of the import.
                    if (plantDesignPart == null)
                    {
                        designPartCharsInstance.ImportState = AIBusinessObjectImportState.Replaced;
                        continue;
                    }

                    // Builds the owning design part's key value. For example, ArticleSq 12,
                    // ArticleVersion 3 and ArtstdSq 7 give "12^3^7^". AnalyzeImport builds the
                    // same format, and the LIKE query on standard matches it.
                    assemblyId = plantDesignPart.ArticleSq.GetValue(0) + "^" + plantDesignPart.ArticleVersion.GetValue(0) + "^" + plantDesignPart.ArtstdSq.GetValue(0) + "^"; 

                    // Creates a bare row with only key value, technical class and logical unit
                    // set; no server defaults are requested here.
                    designPartCharsPara = PrepareDesignPartTechnicalSpecification(assemblyId, designPartCharsInstance.Properties["TechnicalClass"].Value.ToString());

                    // Fills the row's attribute values from the instance's
                    // TechnicalAttributeValues before the row is queued.
                    attributeValueDriver.Deserialize(businessObjectManager, designPartCharsPara, designPartCharsInstance);

                    // The first row for a given class and key value in a batch is queued. Later
                    // ones are logged as already added and marked Replaced, so no pair is sent
                    // twice in one import call.
                    if (!instancesHashtable.Contains(designPartCharsPara.TechnicalClass.GetValue().ToString()+"-"+designPartCharsPara.KeyValue.GetValue().ToString()))
                    {
                        designPartCharParasTable.Add(designPartCharsPara);
                        // Joins technical class, key value and the design part's Keya with a fixed
                        // separator token. GetDisplayKeyValue receives this string when an import
                        // log entry has to be reported.
                        keyValuesList.Add(designPartCharsPara.TechnicalClass.GetValue().ToString()+"AIIMIMPKEYSEP"+designPartCharsPara.KeyValue.GetValue().ToString()+"AIIMIMPKEYSEP"+plantDesignPart.Keya.GetValue()); 
                        // Stores j, the absolute index in designPartChars, not the position within
                        // the batch.
                        instancesHashtable.Add(designPartCharsPara.TechnicalClass.GetValue().ToString()+"-"+designPartCharsPara.KeyValue.GetValue().ToString(),j);
                    }
                    else
                    {
                        LogManager.Instance().LogWarning(LogFlow.At_Serialization, LogType.File, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED",
                            Translator.LoadString("BusinessObjectType.DesignPartChars"), designPartCharsPara.TechnicalClass.GetValue().ToString()+"-"+designPartCharsPara.KeyValue.GetValue().ToString()));
                        designPartCharsInstance.ImportState = AIBusinessObjectImportState.Replaced;
                    }
                }

                TechnicalObjectSpecificationTable dpcTable = null;
                LogTable logTable = new LogTable();

                try
                {
                    // The table is passed by reference, and dpcTable takes whatever the call
                    // leaves in it, so the row states read below are the ones after the import.
                    designPartTechnicalSpecificationManagement.ImportObjectTechnicalSpecs(ref designPartCharParasTable, ref logTable);
                    dpcTable = designPartCharParasTable;
                }
                catch (Exception e)
                {
                    LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File, e);
                    // An exception from the import ends the whole deserialization with false, and
                    // later batches are not processed.
                    return false;
                }

                // Entries with an empty message are ignored. Every other entry is logged as an
                // error, with its LogID parsed as a zero-based index into keyValuesList.
                foreach (Weltador.Application.PlantDesignManagement.Log log in logTable)
                { 
                    if (!(log.Message.GetValue()).Equals(""))
                    {
                        LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File,
                            Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",
                            Translator.LoadString("BusinessObjectType.DesignPartChars"), GetDisplayKeyValue(AIBusinessObjectType.DesignPartTechnicalSpecification, keyValuesList[int.Parse(log.LogID.GetValue())].ToString())),
                            new Exception(log.Message.GetValue()));
                    }
                }
                
                if (dpcTable != null)
                {
                    // Re-reads the instance array from the manager before indexing it with the
                    // positions stored in instancesHashtable.
                    designPartChars = businessObjectManager.BusinessObjects[AIBusinessObjectType.DesignPartTechnicalSpecification];
                    BusinessObjectInstance tempInstance;

                    for (int dpcCount = 0; dpcCount < dpcTable.Count; dpcCount++)
                    {
                        TechnicalObjectSpecification designPartChar = dpcTable[dpcCount];

                        int index = 0;
                        try
                        {
                            // Finds the instance that produced this row through its class and key
                            // value. If no entry exists, the Hashtable returns null and the cast
                            // to int throws; the row is then logged as a missing value and
                            // skipped.
                            index = (int)instancesHashtable[designPartChar.TechnicalClass.GetValue().ToString() + "-" + designPartChar.KeyValue.GetValue().ToString()];
                        }
                        catch (Exception)
                        {
                            LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File, Translator.LoadString("TEXT_ERROR_BO_IMPORT",
                                Translator.LoadString("BusinessObjectType.DesignPartChars"), designPartChar.TechnicalClass.GetValue().ToString()+"-"+designPartChar.KeyValue.GetValue().ToString()),
                                new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",Translator.LoadString("BusinessObjectType.DesignPartChars"))));
                            continue;
                        }

                        tempInstance = designPartChars[index];

                        // An Added row marks the instance Added and keeps the row in Tag. Modified
                        // and Unchanged rows mark it Replaced. Any other row state leaves
                        // ImportState unchanged.
                        if (designPartChar.RowState.Equals(ElredorDataRowState.Added))
                        {
                            tempInstance.ImportState = AIBusinessObjectImportState.Added;
                            tempInstance.Tag = designPartChar;
                        }
                        else if (designPartChar.RowState.Equals(ElredorDataRowState.Modified) || designPartChar.RowState.Equals(ElredorDataRowState.Unchanged))
                        {
                            tempInstance.ImportState = AIBusinessObjectImportState.Replaced;
                        }

                        // These are the attribute value instances created for this specification;
                        // they are matched to the row's alphanumeric and numeric attribute rows by
                        // attribute name.
                        BusinessObjectInstanceCollection objAttributes = (BusinessObjectInstanceCollection)tempInstance.Properties["TechnicalAttributeValues"].Value;

                        // For an added attribute row, each instance not yet marked Added either
                        // becomes Added with the row in Tag if its name matches, or is set to
                        // Replaced if it does not. For any other row state, every matching
                        // instance becomes Replaced with the row in Tag.
                        for (int alphCount = 0; alphCount < designPartChar.SpecAlphanums.Table.Count; alphCount++)
                        {
                            if (designPartChar.SpecAlphanums.Table[alphCount].RowState.Equals(ElredorDataRowState.Added))
                            {
                                foreach (BusinessObjectInstance objAttribute in objAttributes)
                                {
                                    if (!objAttribute.ImportState.Equals(AIBusinessObjectImportState.Added))
                                    {
                                        if (objAttribute.Properties["Attribute"].Value.ToString().Equals(designPartChar.SpecAlphanums.Table[alphCount].Attribute.GetValue()))
                                        {
                                            objAttribute.ImportState = AIBusinessObjectImportState.Added;
                                            objAttribute.Tag = designPartChar.SpecAlphanums.Table[alphCount];
                                        }
                                        else
                                        {
                                            objAttribute.ImportState = AIBusinessObjectImportState.Replaced;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (BusinessObjectInstance objAttribute in objAttributes)
                                {
                                    if (objAttribute.Properties["Attribute"].Value.ToString().Equals(designPartChar.SpecAlphanums.Table[alphCount].Attribute.GetValue()))
                                    {
                                        objAttribute.ImportState = AIBusinessObjectImportState.Replaced;
                                        objAttribute.Tag = designPartChar.SpecAlphanums.Table[alphCount];
                                    }
                                }
                            }
                        }

                        // Numeric attribute rows follow the same matching rules as the
                        // alphanumeric rows above, so a change to one block affects states in the
                        // same way as the other.
                        for (int noCount = 0; noCount < designPartChar.SpecNumerics.Table.Count; noCount++)
                        {
                            if (designPartChar.SpecNumerics.Table[noCount].RowState.Equals(ElredorDataRowState.Added))
                            {
                                foreach (BusinessObjectInstance objAttribute in objAttributes)
                                {
                                    if (!objAttribute.ImportState.Equals(AIBusinessObjectImportState.Added))
                                    {
                                        if (objAttribute.Properties["Attribute"].Value.ToString().Equals(designPartChar.SpecNumerics.Table[noCount].Attribute.GetValue()))
                                        {
                                            objAttribute.ImportState = AIBusinessObjectImportState.Added;
                                            objAttribute.Tag = designPartChar.SpecNumerics.Table[noCount];
                                        }
                                        else
                                        {
                                            objAttribute.ImportState = AIBusinessObjectImportState.Replaced;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (BusinessObjectInstance objAttribute in objAttributes)
                                {
                                    if (objAttribute.Properties["Attribute"].Value.ToString().Equals(designPartChar.SpecNumerics.Table[noCount].Attribute.GetValue()))
                                    {
                                        objAttribute.ImportState = AIBusinessObjectImportState.Replaced;
                                        objAttribute.Tag = designPartChar.SpecNumerics.Table[noCount];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when every batch imported without an exception.
            serializer.OnSubSerializationFinnish();
            return true;
        }

        /// <summary>
        /// Gets number of design part characteristics by key references
        /// </summary>
        /// <param name="keyRefs">keyRef of Design Part</param>
        /// <returns></returns>
        internal long Count(string[] keyRefs)
        {
            try
            {
                // An empty key list returns 0 without querying and leaves queriedRecordsForAnalyse
                // as the previous call set it.
                if (keyRefs.Length > 0)
                {
                    TechnicalObjectSpecification designPartTechnicalSpecification = new TechnicalObjectSpecification();
                    // Aggregate and array columns are excluded from the query result of this count
                    // query.
                    designPartTechnicalSpecification = (TechnicalObjectSpecification)excludeAllAggregates(designPartTechnicalSpecification);
                    ElredorSimpleCondition conditionLuName = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["LU_NAME"], ElredorConditionOperatorType.Equal, "PlantArticle");
                    // Matches every specification whose KEY_REF is one of keyRefs; the previous
                    // condition restricts the query to the PlantArticle logical unit.
                    ElredorSimpleCondition condition = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["KEY_REF"], ElredorConditionOperatorType.ValueIn, keyRefs);
                    designPartTechnicalSpecification.AddCondition(conditionLuName);
                    designPartTechnicalSpecification.AddCondition(condition);

                    // The result is kept in the field so that TechnicalClasses and AttNum can read
                    // the same rows after counting.
                    queriedRecordsForAnalyse = QueryPlantObjectTechnicalSpecification(designPartTechnicalSpecification);
                    return queriedRecordsForAnalyse.Count;
                }

                return 0;
            }
            catch (Exception e)
            {
                // Failures are logged under the analyze flow and reported as zero specifications.
                LogManager.Instance().LogError(LogFlow.At_Analyze, LogType.File, e);
                return 0;
            }
        }

        /// <summary>
        /// Construct the conditional array 
        /// </summary>
        /// <param name="condition">condition type</param>
        /// <param name="designPartTable">design part table containing keyrefs</param>
        /// <returns></returns>
        internal string[] ConstructCondition(string condition, ElredorDataTable designPartTable)
        {
            // One slot per row of designPartTable; each slot receives that row's KEY_REF value as
            // a string, in row order.
            string[] conditionalIds = new string[designPartTable.Count];
            for (int i = 0; designPartTable.Rows.Count > i; i++)
            {
                ElredorDataColumn columnKeyRef = designPartTable.Rows[i].Columns["KEY_REF"];
                conditionalIds[i] = columnKeyRef.GetValue(designPartTable.Rows[i]).ToString();
            }

            return conditionalIds;
        }

        /// <summary>
        /// Sets the relevant values of the new TechnicalObjectSpecification. 
        /// </summary>
        /// <param name="keyValue">keyValue of TechnicalObjectSpecification</param>
        /// <param name="technicalClass">technicalClass of TechnicalObjectSpecification</param>
        /// <returns>TechnicalObjectSpecification with necessary information</returns>   
        internal TechnicalObjectSpecification PrepairNewDesignPartTechnicalSpecification(string keyValue, string technicalClass)
        {
            TechnicalObjectSpecification designPartTechnicalSpecification = new TechnicalObjectSpecification();
            // Requests default values and runs the server prepare step. That helper returns null
            // if the server call throws.
            designPartTechnicalSpecification = PrepareTechnicalObjectSpecification(designPartTechnicalSpecification);
            designPartTechnicalSpecification.KeyValue.SetValue(keyValue);
            designPartTechnicalSpecification.TechnicalClass.SetValue(technicalClass);
            designPartTechnicalSpecification.LuName.SetValue("PlantArticle");
            // DtOk is stamped with the local time at preparation.
            designPartTechnicalSpecification.DtOk.SetValue(System.DateTime.Now);
            return designPartTechnicalSpecification;
        }

        /// <summary>
        /// Analyzes imported Plant Technology Object Specification.
        /// </summary>
        /// <param name="jobDriver">AIInstanceObject</param>
        /// <param name="paramValues">paramValues of the Plant Design Part instance</param>
        public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver)
        {
            // A new empty specification becomes the current BusinessObject before the identifier
            // is built and the mandatory values are checked.
            plantDesignPartTechSpec = new TechnicalObjectSpecification();
            BusinessObject = plantDesignPartTechSpec;
            // The identifier combines design part and technical class when they are present; see
            // GetIdentifier.
            Identifier = GetIdentifier(paramValues);
            // Nothing else is analyzed when mandatory values are missing.
            if (CheckMandatoryValues(paramValues))
            {
                string designPart = ((Hashtable)paramValues["Instance"])["DesignPart"].ToString();
                string techClass = ((Hashtable)paramValues["Instance"])["TECHNICAL_CLASS"].ToString();

                // Only a design part known to the migration driver can own the specification.
                // Otherwise a warning says the specification will not be imported.
                if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.DesignPart, designPart, false))
                {
                    // Element 2 of the migration driver's entry for the design part holds the
                    // PlantDesignPart; QueryDesignPartCharacteristics reads the same layout.
                    PlantDesignPart plantDesignPart = (migrationDriver.InstanceObjects[designPart] as Array).GetValue(2) as PlantDesignPart;
                    // Uses the same key value format as Deserialize, so it can match the KeyValue
                    // of rows cached by QueryDesignPartCharacteristics.
                    string assemblyId = plantDesignPart.ArticleSq.GetValue(0) + "^" + plantDesignPart.ArticleVersion.GetValue(0) + "^" + plantDesignPart.ArtstdSq.GetValue(0) + "^";

                    // Looks only in the cache filled by QueryDesignPartCharacteristics; no
                    // database query is made here.
                    plantDesignPartTechSpec = ExistPlantDesignPartTechnicalSpecification(assemblyId, techClass);

                    // No cached row means the specification is not in the store yet. This is
                    // reported as information that a new one will be imported.
                    if (plantDesignPartTechSpec == null)
                    {
                        plantDesignPartTechSpec = new TechnicalObjectSpecification();
                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartTechnicalSpecification.ToString()),
                            Translator.LoadString("TEXT_AI_NEW_ARTTECHSPEC_IMPORTED", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartTechnicalSpecification.ToString()), plantDesignPart.Keya.GetValue(), techClass));
                    }
                    else
                    {
                        // An existing row is compared against the imported values.
                        AnalyseInstanceProperties(plantDesignPartTechSpec, paramValues, migrationDriver, AIBusinessObjectType.DesignPartTechnicalSpecification);
                    }

                    // Attribute values are checked whether the specification is new or existing.
                    XmlNode attValueNode = ((Hashtable)paramValues["Instance"])["TechnicalAttributeValues"] as XmlNode;
                    if (attValueNode != null)
                    {
                        AnalyzeImportAttributeValues(techClass, attValueNode, migrationDriver);
                    }
                }
                else
                {
                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartTechnicalSpecification.ToString()), Translator.LoadString("TEXT_AI_ARTTECHSPEC_NOT_IMPORT", Translator.GetTermValue("AIBOType." + AIBusinessObjectType.DesignPartTechnicalSpecification.ToString()), designPart, techClass));
                }
            }    
        }

        /// <summary>
        /// Analyzes and querys imported Plant Technology Object Specification of design part or design part char
        /// </summary>
        /// <param name="stdSq">stdSq of design part or design part char, parameter is to identify serie</param>
        /// <param name="designParts">hashtable with design part instances</param>
        public void QueryDesignPartCharacteristics(double stdSq, Hashtable designParts)
        {
            ArrayList DesignPartKeyValues = new ArrayList();
            designPartCharsInAnalyzeImport = new TechnicalObjectSpecificationTable();

            // The configured maximum row count arrives as a string and is parsed here. It sizes
            // the batches of both query stages below.
            int maxRows = int.Parse(GetMaxRows());
           
            IDictionaryEnumerator ide = designParts.GetEnumerator();
            PlantDesignPart pDP;
            while (ide.MoveNext())
            {
                // Entries whose element 2 is null, and design parts with an empty Keya, are left
                // out of the key list.
                if ((ide.Value as Array).GetValue(2) != null)
                {
                    pDP = (PlantDesignPart)(ide.Value as Array).GetValue(2);
                    if (!pDP.Keya.GetValue().Equals(""))
                    {
                        DesignPartKeyValues.Add(pDP.Keya.GetValue());
                    }
                }
            }

            ArrayList DesignPartKeyRefs = new ArrayList();
            // Gives the number of KEYA batches. For example, 250 keys with maxRows 100 give
            // Ceiling(2.5) = 3 batches, starting at 0, 100 and 200.
            double designPartRepeatedTimesForQueries = Math.Ceiling((double)DesignPartKeyValues.Count / maxRows);
            
            for (int i = 0; i < (int)designPartRepeatedTimesForQueries; i++)
            {
                // First stage: turns design part keys into key references, querying with the given
                // standard sequence set on the query row.
                DesignPartKeyRefs.AddRange(QueryDesignPartKeyRefs(stdSq, DesignPartKeyValues, maxRows, (maxRows * i)));
            }

            if (DesignPartKeyRefs.Count > 0)
            {
                // Second stage: queries specifications by those key references, in batches of the
                // same size.
                double designPartRepeatedTimes = Math.Ceiling((double)DesignPartKeyRefs.Count / maxRows);

                for (int i = 0; i < (int)designPartRepeatedTimes; i++)
                {
                    // Each batch queries at most maxRows key references, starting at position
                    // maxRows*i.
                    TechnicalObjectSpecificationTable desgnPartTechnicalSpecificationTable = QueryDesignPartTechnicalSpecification(DesignPartKeyRefs, maxRows, (maxRows * i));
                    for (int j = 0; j < desgnPartTechnicalSpecificationTable.Rows.Count; j++)
                    {
                        TechnicalObjectSpecification desgnPartTechnicalSpecification = (TechnicalObjectSpecification)desgnPartTechnicalSpecificationTable.Rows[j];
                        // Rows from all batches are gathered into one table so that
                        // ExistPlantDesignPartTechnicalSpecification can search it.
                        designPartCharsInAnalyzeImport.Add(desgnPartTechnicalSpecification);
                    }
                }
            }
        }

        /// <summary>
        /// Analyzes and querys imported Plant Technology Object Specification's.
        /// </summary>
        /// <param name="migrationDriver">AIInstanceObject</param>
        /// <param name="artChars">artChars of the PlantAritcleChar instance</param>
        public void GetAttributesInDesignPartChars(MigrationDriver migrationDriver, ArrayList artChars)
        {
            // Entries for attribute definitions present in the import file; element 0 of each
            // entry is the definition's XML node.
            Hashtable atts = migrationDriver.GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalAttributeDefinition);
            TechnicalAttributeDefinitionDriver technicalAttrDriver = new TechnicalAttributeDefinitionDriver(this.ElredorConnection);
            ArrayList attrNamesInInstance = new ArrayList();
            ArrayList attrNamesNeedToFetch = new ArrayList();
            // Replaced on every call, so the results of a previous call are dropped.
            attrsNotImported = new PlantTechnicalAttributeDefinitionTable();
            
            XmlNode xmlNode;
            foreach (DictionaryEntry item in atts)
            {
                xmlNode = (XmlNode)(item.Value as Array).GetValue(0);
                attrNamesInInstance.Add(xmlNode["Attribute"].InnerText);
            }

            Hashtable arrtCharNode;
            XmlNode parentXmlNode;
            PlantTechnicalAttributeDefinitionTable planttechnicalAttributeDefinitionTable;
            // Each artChars entry is an instance hashtable whose TechnicalAttributeValues holds an
            // XML node. Attribute names are read from the Attribute elements two levels below that
            // node.
            for (int i = 0; i < artChars.Count; i++)
            {
                arrtCharNode = (Hashtable)artChars[i];
                parentXmlNode = ((Hashtable)arrtCharNode["Instance"])["TechnicalAttributeValues"] as XmlNode;
                if (parentXmlNode != null)
                {
                    foreach (XmlNode childXmlNode in parentXmlNode.ChildNodes)
                    {
                        foreach (XmlNode xmlNodeElement in childXmlNode.ChildNodes)
                        {
                            // A name is fetched only when the file does not define it and it is
                            // not already queued, so each name is queried once.
                            if (xmlNodeElement.Name.Equals("Attribute") && 
                                !attrNamesInInstance.Contains(xmlNodeElement.InnerText) && !attrNamesNeedToFetch.Contains(xmlNodeElement.InnerText))
                            {
                                attrNamesNeedToFetch.Add(xmlNodeElement.InnerText);
                            }
                        }
                    }
                }
            }

            // Runs one query for all collected names; the definitions found are copied row by row
            // into attrsNotImported.
            planttechnicalAttributeDefinitionTable = technicalAttrDriver.QueryAttributesWithAttrNames(attrNamesNeedToFetch);
            
            foreach (PlantTechnicalAttributeDefinition planttechnicalAttributeDefinition in planttechnicalAttributeDefinitionTable.Rows)
            {
                attrsNotImported.Add(planttechnicalAttributeDefinition);
            }
        }

        /// <summary>
        /// Exclude Aggregates in a View.
        /// </summary>
        /// <param name="view">view</param>
        /// <returns></returns>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            // Marks every aggregate and array column of the view as excluded from the query
            // result. The same object is changed and returned, so callers can cast it back to
            // their own type.
            foreach(ElredorDataColumn column in view.Columns)
            {
                if (column.Type.Equals(ElredorAttributeType.Aggregate) || column.Type.Equals(ElredorAttributeType.Array))
                {
                    view[column.Name].ExcludeQueryResult();
                }
            }

            return view;
        }

        /// <summary>
        /// Retrieve the identifier to appear in logs for import.
        /// </summary>
        /// <param name="paramValues">Hash table containing parameter values to create object instance.</param>
        /// <returns>The identifier to appear in logs for import.</returns>
        private string GetIdentifier(Hashtable paramValues)
        {
            // Both values come from the nested Instance hashtable; a missing key yields null,
            // which selects one of the branches below.
            object designPartKeyA = ((Hashtable)paramValues["Instance"])["DesignPart"];
            object techClass = ((Hashtable)paramValues["Instance"])["TECHNICAL_CLASS"];

            // Falls back to the GUID in brackets when neither value is present. Otherwise the
            // translated text names whichever of design part and technical class are present, with
            // a leading space.
            if (designPartKeyA == null && techClass == null)
            {
                return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
            }
            else if (designPartKeyA == null)
            {
                return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC_TECHCLASS", techClass.ToString());
            }
            else if (techClass == null)
            {
                return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC_ART", designPartKeyA.ToString());
            }
            else
            {
                return " " + Translator.LoadString("TEXT_GETID_ARTTECHSPEC", designPartKeyA.ToString(), techClass.ToString());
            }
        }
        
        /// <summary>
        /// Analyzes imported TechnicalAttributeValues of a specific DesignPartChar
        /// </summary>
        /// <param name="technicalClass">technicalClass of a specific DesignPartChar</param>
        /// <param name="xmlNode">TechnicalAttributeValues xmlNode</param>
        /// <param name="migrationDriver">MigrationDriver</param>
        private void AnalyzeImportAttributeValues(string technicalClass, XmlNode xmlNode, MigrationDriver migrationDriver)
        {
            // Gathers the distinct attribute names from the Attribute elements under each value
            // node.
            ArrayList totalAttributeArr = new ArrayList();
            foreach (XmlNode parentXmlNode in xmlNode.ChildNodes)
            {
                foreach (XmlNode childXmlNode in parentXmlNode.ChildNodes)
                {
                    if (childXmlNode.Name.Equals("Attribute") && !totalAttributeArr.Contains(childXmlNode.InnerText))
                    {
                        totalAttributeArr.Add(childXmlNode.InnerText);
                    }
                }
            }

            //techAttrNodes contains the attributes present in the imported file
            Hashtable techAttrNodes = migrationDriver.GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalAttributeDefinition);
            // Each name is checked first against the definitions in the import file and then
            // against attrsNotImported.
            for (int i = 0; i < totalAttributeArr.Count; i++)
            {
                // An empty attribute name gets a missing-value warning instead of a lookup.
                if (totalAttributeArr[i].ToString().Equals(""))
                {
                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.TechnicalAttributeValue.ToString()), Translator.LoadString("TEXT_MISSING_ATTR_VAL"));
                }
                else
                {
                    bool foundAttribute = false;
                    foreach (DictionaryEntry item in techAttrNodes)
                    {
                        XmlNode techAttrXmlNode = (XmlNode)(item.Value as Array).GetValue(0);
                        if (techAttrXmlNode["Attribute"].InnerText.Equals(totalAttributeArr[i].ToString()))
                        {
                            foundAttribute = true;
                            break;
                        }
                    }
                    // A warning is raised only when the name is neither in the file nor among the
                    // database definitions cached by GetAttributesInDesignPartChars. If that
                    // method has not run, only the file is consulted.
                    if (!foundAttribute && !ExistAttribute(totalAttributeArr[i].ToString()))
                    {
                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, AIBusinessObjectType.TechnicalAttributeValue.ToString(), "TechnicalAttribute [" + totalAttributeArr[i].ToString() + "] does not exist!");
                    }
                }    
            }
        }

        /// <summary>
        /// Splits a key value into its parts.
        /// </summary>
        /// <param name="keyValue">key value</param>
        /// <returns></returns>
        private string[] GetDesignPartInfo(string keyValue)
        {
            // Splits on the caret. For example, "12^3^7^" gives "12", "3", "7" and a trailing
            // empty string.
            string spliter = "^";
            char[] seperator = spliter.ToCharArray();
            string[] values = null;
            values = keyValue.Split(seperator);
            return values;
        }

        /// <summary>
        /// Creates key value using given parameters
        /// </summary>
        /// <param name="objSq">design part OBJSQ</param>
        /// <param name="objStdSq">design part OBJ_STD_SQ</param>
        /// <param name="articleVersion">article version</param>
        /// <returns></returns>
        private string CreateKeyValue(Object objSq, Object objStdSq, Object articleVersion)
        {
            // Orders the parts as sequence, version and standard sequence, each followed by a
            // caret. For example, objSq 12, version 3 and objStdSq 7 give "12^3^7^".
            return objSq.ToString() + "^" + articleVersion.ToString() + "^" + objStdSq.ToString() + "^";
        }

        /// <summary>
        /// Sets the relevant values of the new TechnicalObjectSpecification. 
        /// </summary>
        /// <param name="keyValue">keyValue of TechnicalObjectSpecification</param>
        /// <param name="technicalClass">technicalClass of TechnicalObjectSpecification</param>
        /// <returns>TechnicalObjectSpecification with necessary information</returns>   
        private TechnicalObjectSpecification PrepareDesignPartTechnicalSpecification(string keyValue, string technicalClass)
        {
            // Unlike PrepairNewDesignPartTechnicalSpecification, this requests no server defaults
            // and does not set DtOk.
            TechnicalObjectSpecification designPartTechnicalSpecification = new TechnicalObjectSpecification();
            designPartTechnicalSpecification.KeyValue.SetValue(keyValue);
            designPartTechnicalSpecification.TechnicalClass.SetValue(technicalClass);
            designPartTechnicalSpecification.LuName.SetValue("PlantArticle");
            return designPartTechnicalSpecification;
        }

        /// <summary>
        /// Query design part KeyRefs by given filtering parameters
        /// </summary>
        /// <param name="stdSq">Standard sequence of required designPart</param>
        /// <param name="designPartInstances">designPart instance table</param>
        /// <param name="maxRows">number of maximum row count</param>
        /// <param name="skipRows">skip row value</param>
        /// <returns></returns> 
        private ArrayList QueryDesignPartKeyRefs(double stdSq, ArrayList designPartInstances, int maxRows, int skipRows)
        {
            ArrayList DesignPartKeyRefs = new ArrayList();
            PlantDesignPart plantDesignPart = new PlantDesignPart();
            // Aggregate and array columns are excluded from the design part query result.
            plantDesignPart = (PlantDesignPart)excludeAllAggregates(plantDesignPart);
            plantDesignPart.StdSq.SetValue(stdSq);

            // Clamps the batch end to the list size. For example, skipRows 200 and maxRows 100
            // with 250 keys give an end of 250 and a batch of 50.
            int seculer = skipRows + maxRows;
            if (seculer > designPartInstances.Count)
            {
                seculer = designPartInstances.Count;
            }

            string[] keyAs = new string[seculer - skipRows];

            // Copies the batch into a zero-based array: the key at position j goes to slot j minus
            // skipRows.
            for (int j = skipRows; j < (seculer); j++)
            {
                keyAs[(j - skipRows)] = designPartInstances[j].ToString();
            }

            ElredorSimpleCondition conditionKeyA = new ElredorSimpleCondition(plantDesignPart.Columns["KEYA"], ElredorConditionOperatorType.ValueIn, keyAs);
            plantDesignPart.AddCondition(conditionKeyA);

            IPlantDesignPartManagement designPartManagement = serverInterface.PlantDesignPartManagement;
            // Options comes from the base class. A null table yields an empty list of key
            // references.
            PlantDesignPartTable planDesignPartTable = designPartManagement.QueryPlantDesignPart(plantDesignPart, Options);

            if (planDesignPartTable != null)
            {
                for (int i = 0; i < planDesignPartTable.Count; i++)
                {
                    DesignPartKeyRefs.Add(planDesignPartTable[i].KeyRef.GetValue());
                }
            }
            return DesignPartKeyRefs;
        }

        /// <summary>
        /// Queries designPartTechnicalSpecificationTable that corresponds to the BusinessObjectTechData reference.
        /// </summary>
        /// <param name="technicalObjectReference">TechnicalObjectSpecification which is used as the search condition.</param>
        /// <returns> A designPartTechnicalSpecificationTable that corresponds to the searched record or records.</returns>
        private TechnicalObjectSpecificationTable QueryPlantObjectTechnicalSpecification(TechnicalObjectSpecification technicalObjectReference)
        {
            try
            {
                // Runs the query with fixed options; batching in this class is done by splitting
                // the key list. A failure is logged and returns null.
                return designPartTechnicalSpecificationManagement.QueryTechnicalObjectSpecification(technicalObjectReference, new ElredorQueryOptions(-1, -1));  
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File, e);
                return null;
            }
        }

        /// <summary>
        /// Queries designPartTechnicalSpecificationTable that corresponds to the BusinessObjectTechData reference.
        /// </summary>
        /// <param name="technicalObjectReference">TechnicalObjectSpecification which is used as the search condition.</param>
        /// <param name="maxRows">maximum row count</param>
        /// <param name="skipRows">skip rows count</param>
        /// <returns>A designPartTechnicalSpecificationTable that corresponds to the searched record or records.</returns>
        private TechnicalObjectSpecificationTable QueryPlantObjectTechnicalSpecification(TechnicalObjectSpecification technicalObjectReference, int maxRows, int skipRows)
        {
            try
            {
                // Works like the overload above but passes the given row limit and skip count to
                // the query options.
                return designPartTechnicalSpecificationManagement.QueryTechnicalObjectSpecification(technicalObjectReference, new ElredorQueryOptions(maxRows, skipRows));
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File, e);
                return null;
            }
        }

        /// <summary>
        /// prepares the TechnicalObjectSpecification
        /// </summary>
        /// <param name="technicalObjectSpecification">TechnicalObjectSpecification which needs to be preapared</param>
        /// <returns>TechnicalObjectSpecification which is peropared</returns>
        private TechnicalObjectSpecification PrepareTechnicalObjectSpecification(TechnicalObjectSpecification technicalObjectSpecification)
        {
            // Default values are requested before the server prepare step fills the object passed
            // by reference.
            technicalObjectSpecification.RequestDefaultValues();

            try
            {
                designPartTechnicalSpecificationManagement.PrepareTechnicalObjectSpecification(ref technicalObjectSpecification);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File, e);
                // A failed prepare returns null rather than the partly prepared object.
                return null;
            }
            return technicalObjectSpecification;
        }

        /// <summary>
        /// Query design part characteristics by given parameters
        /// </summary>
        /// <param name="designPartInstances">designPartInstances</param>
        /// <param name="maxRows">maxRows</param>
        /// <param name="skipRows">skipRows</param>
        /// <returns></returns>
        private TechnicalObjectSpecificationTable QueryDesignPartTechnicalSpecification(BusinessObjectInstance[] designPartInstances, int maxRows, int skipRows)
        {
            TechnicalObjectSpecification designPartTechnicalSpecification = new TechnicalObjectSpecification();

            ElredorSimpleCondition conditionLuName = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["LU_NAME"], ElredorConditionOperatorType.Equal, "PlantArticle");
            PlantDesignPart plantDesignPart;

            // Clamps the batch to the array. For example, skipRows 200 and maxRows 100 over 250
            // design parts take indexes 200 to 249.
            int seculer = skipRows + maxRows;
            if (seculer > designPartInstances.Length)
            {
                seculer = designPartInstances.Length;
            }

            string[] keyRefs = new string[seculer - skipRows];
            for (int j = skipRows; j < (seculer); j++)
            {
                // Each design part instance's Tag must hold its PlantDesignPart; its KEY_REF goes
                // into the value-in list.
                plantDesignPart = (PlantDesignPart)designPartInstances[j].Tag;
                keyRefs[(j - skipRows)] = plantDesignPart.KeyRef.GetValue();
            }

            ElredorSimpleCondition conditionKeyRef = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["KEY_REF"], ElredorConditionOperatorType.ValueIn, keyRefs);
            designPartTechnicalSpecification.AddCondition(conditionLuName);
            designPartTechnicalSpecification.AddCondition(conditionKeyRef);

            // Calls the overload without row options, so the whole batch is fetched in one call.
            return QueryPlantObjectTechnicalSpecification(designPartTechnicalSpecification);
        }

        /// <summary>
        /// Query design part koeys by given parameters
        /// </summary>
        /// <param name="designPartKeyRefs">designPartKeyRefs</param>
        /// <param name="maxRows">maxRows</param>
        /// <param name="skipRows">skipRows</param>
        /// <returns></returns>
        private TechnicalObjectSpecificationTable QueryDesignPartTechnicalSpecification(ArrayList designPartKeyRefs, int maxRows, int skipRows)
        {
            TechnicalObjectSpecification designPartTechnicalSpecification = new TechnicalObjectSpecification();

            ElredorSimpleCondition conditionLuName = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["LU_NAME"], ElredorConditionOperatorType.Equal, "PlantArticle");
            // Same clamping as the overload above, applied to a list of key reference strings.
            int seculer = skipRows + maxRows;
            
            if (seculer > designPartKeyRefs.Count)
            {
                seculer = designPartKeyRefs.Count;
            }

            string[] keyRefs = new string[seculer - skipRows];

            for (int j = skipRows; j < (seculer); j++)
            {
                keyRefs[(j - skipRows)] = designPartKeyRefs[j].ToString();
            }

            ElredorSimpleCondition conditionKeyRef = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["KEY_REF"], ElredorConditionOperatorType.ValueIn, keyRefs);
            designPartTechnicalSpecification.AddCondition(conditionLuName);
            designPartTechnicalSpecification.AddCondition(conditionKeyRef);

            return QueryPlantObjectTechnicalSpecification(designPartTechnicalSpecification);
        }

        /// <summary>
        /// Queries every PlantArticle specification whose key value ends with the standard followed
        /// by a caret. For example, standard 7 gives the pattern "%7^", which matches "12^3^7^" and
        /// also "12^3^17^". Aggregate and array columns are left out of the result.
        /// </summary>
        private TechnicalObjectSpecificationTable QueryDesignPartTechnicalSpecification(double standard)
        {
            TechnicalObjectSpecification designPartTechnicalSpecification = new TechnicalObjectSpecification();
            designPartTechnicalSpecification = (TechnicalObjectSpecification)excludeAllAggregates(designPartTechnicalSpecification);

            ElredorSimpleCondition conditionLuName = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["LU_NAME"], ElredorConditionOperatorType.Like, "PlantArticle");
            ElredorSimpleCondition conditionKeyValue = new ElredorSimpleCondition(designPartTechnicalSpecification.Columns["KEY_VALUE"], ElredorConditionOperatorType.Like, "%" + standard + "^");
            designPartTechnicalSpecification.AddCondition(conditionLuName);
            designPartTechnicalSpecification.AddCondition(conditionKeyValue);

            return QueryPlantObjectTechnicalSpecification(designPartTechnicalSpecification);
        }

        /// <summary>
        /// Save the given TechnicalObjectSpecification.
        /// </summary>
        /// <param name="designPartTechnicalSpecification">TechnicalObjectSpecification which needs to be saved.</param>
        /// <returns>IF Successful the record gets saved</returns>
        private bool SaveDesignPartTechnicalSpecification(TechnicalObjectSpecification designPartTechnicalSpecification)
        {
            try
            {
                // The object is passed by reference to the server save. A thrown exception is
                // logged and reported as false.
                designPartTechnicalSpecificationManagement.SaveTechnicalObjectSpecification(ref designPartTechnicalSpecification);
            }
            catch (Exception e)
            {
                LogManager.Instance().LogError(LogFlow.At_Serialization, LogType.File, e);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Checks for existence.
        /// </summary>
        /// <param name="keyValue">keyValue of TechnicalObjectSpecification</param>
        /// <param name="technicalClass">technicalClass of TechnicalObjectSpecification</param>
        /// <returns></returns>   
        private TechnicalObjectSpecification ExistPlantDesignPartTechnicalSpecification(string keyValue, string technicalClass)
        {
            // Searches the cache from QueryDesignPartCharacteristics linearly and returns the
            // first row that matches key value, class and PlantArticle. It returns null when
            // nothing matches or the cache was never filled.
            if (designPartCharsInAnalyzeImport != null)
            {
                foreach (TechnicalObjectSpecification pDCR in designPartCharsInAnalyzeImport.Rows)
                {
                    if (pDCR.KeyValue.GetValue().Equals(keyValue) && pDCR.TechnicalClass.GetValue().Equals(technicalClass) && pDCR.LuName.GetValue().Equals("PlantArticle"))
                    {
                        return pDCR;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Checks for a Attribute existance.
        /// </summary>
        /// <param name="attrName">attrName of PlantTechnicalAttributeDefinition</param>
        /// <returns>TRUE if exist, FALSE if not exist</returns>
        private bool ExistAttribute(string attrName)
        {
            // Linear search by attribute name in the definitions cached by
            // GetAttributesInDesignPartChars; false when that cache was never filled.
            if (attrsNotImported != null)
            {
                foreach (PlantTechnicalAttributeDefinition plantAttribute in attrsNotImported.Rows)
                {
                    if (plantAttribute.Attribute.GetValue().Equals(attrName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
            
        /// <summary>
        /// Delegates to a new DesignPartDriver on the same connection.
        /// </summary>
        private PlantDesignPartTable GetPlantDesignPartTable(PlantDesignPart plantDesignPart)
        {
            DesignPartDriver designPartDriver = new DesignPartDriver(this.ElredorConnection);
            return designPartDriver.GetPlantDesignPartTable(plantDesignPart);
        }

        /// <summary>
        /// Builds a query row with article version and Keya and returns the first design part
        /// found.
        /// </summary>
        private PlantDesignPart GetPlantAritcle(double articleVersion, string designPartKeyA)
        {
            PlantDesignPart plantDesignPart = new PlantDesignPart();
            plantDesignPart.ArticleVersion.SetValue(articleVersion);
            plantDesignPart.Keya.SetValue(designPartKeyA);

            return GetPlantDesignPartTable(plantDesignPart)[0];
        }

        #region Public Properties.
        /// <summary>
        /// Gets technical class of design part char serie
        /// </summary>
        public string[] TechnicalClasses
        {
            get
            {
                // The array is sized by the last Count result; each slot gets that row's
                // TECHNICAL_CLASS value, in row order.
                string[] technicalClassIds = new string[queriedRecordsForAnalyse.Count];
                for (int i = 0; queriedRecordsForAnalyse.Rows.Count > i; i++)
                {
                    ElredorDataColumn columnKeyRef = queriedRecordsForAnalyse.Rows[i].Columns["TECHNICAL_CLASS"];
                    technicalClassIds[i] = columnKeyRef.GetValue(queriedRecordsForAnalyse.Rows[i]).ToString();
                }

                return technicalClassIds;
            }
        }

        /// <summary>
        /// Gets number of attributes of queried design part character serie
        /// </summary>
        public int AttNum
        {
            get
            {
                int attNum = 0;

                // Without a previous Count query the total is 0.
                if (queriedRecordsForAnalyse != null)
                {
                    for (int i = 0; i < queriedRecordsForAnalyse.Count; i++)
                    {
                        // Adds up the alphanumeric and numeric attribute rows of every queried
                        // specification. For example, two specifications with 3 and 2 alphanumeric
                        // and 1 and 0 numeric rows give 6.
                        attNum += queriedRecordsForAnalyse[i].SpecAlphanums.GetValue().Count;
                        attNum += queriedRecordsForAnalyse[i].SpecNumerics.GetValue().Count;
                    }
                }
                
                return attNum;
            }
        }

        /// <summary>
        /// Gets queried design part characteristics
        /// </summary>
        public TechnicalObjectSpecificationTable DesignPartCharsInAnalyzeImport
        {
            get
            {
                // Returns the cache from QueryDesignPartCharacteristics, or null if that method
                // has not been called.
                if (designPartCharsInAnalyzeImport != null)
                {
                    return designPartCharsInAnalyzeImport;
                }
                return null;
            }
        }
        #endregion
    }
}
