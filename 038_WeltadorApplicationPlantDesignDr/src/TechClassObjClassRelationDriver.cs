/*
 * Moves the relations between object classes and technical classes of a plant standard between the
 * database and business-object instances. Export (Serialize) queries the relations whose class and
 * technical class both appear among the exported instances and adds one instance per row, storing
 * a GUID for each reference, or the plain name when the referenced object was not exported. Import
 * (Deserialize) rebuilds rows from those instances in batches of serializer.MaxRows, hands each
 * batch to the management service and sets each instance's import state from the returned row
 * state. The analyze stage needs QueryTechnicalClassObjClassRelations(double, Hashtable,
 * Hashtable) and QueryClassesForAnalyzeImport to fill two cached tables before AnalyzeImport runs
 * per instance, because AnalyzeImport's lookups read those tables. Export, the analyze cache fill
 * and Count each build their query with one of three near-identical builders that split long name
 * lists into chunks of AIConstants.MAXROWSINCONDITION.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Weltador.Elredor.AccessProvider; 
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

using Weltador.Application.PlantDesignManagement;

using Weltador.Application.PlantDesign;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls.Log; 
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization; 

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Instances are created internally from a connection; the two cached tables make an instance
    /// stateful across the analyze-stage calls.
    /// </summary>
    public class TechClassObjClassRelationDriver : DriverBase
    {
        /// <summary>
        /// Built from ActivityContext in the constructor; its only use shown here is to supply the
        /// management object below.
        /// </summary>
        private ServerInterface serverInterface;
        /// <summary>
        /// Every query, import and save of relation rows in this class goes through this service
        /// object.
        /// </summary>
        private IPlantTechClassObjClassRelationManagement technicalClassObjClassRelationManagement;
        /// <summary>
        /// Analyze-stage cache of existing relations; QueryTechnicalClassObjClassRelations(double,
        /// Hashtable, Hashtable) replaces it on each call and ExistTechnicalClassObjClassRelation
        /// scans it, returning null while it is still unset.
        /// </summary>
        private PlantClassObjTechClassTable techClassObjClassRelationsInAnalyzeImport;
        /// <summary>
        /// Class rows returned by QueryClassesForAnalyzeImport; ExistPlantClass iterates it with no
        /// null check, so that query must run before any new relation is prepared in AnalyzeImport.
        /// </summary>
        private PlantClassTable classesNotExportedForImport; 

        #region Constructors and Destructors

        internal TechClassObjClassRelationDriver( ElredorConnection Connection ) : base( Connection )
        {
            // The management object read on the next line comes from this interface, so the
            // interface must be created first.
            serverInterface                          = new ServerInterface( ActivityContext );
            technicalClassObjClassRelationManagement = serverInterface.PlantTechClassObjClassRelationManagement; 
        }

        #endregion

        #region Serialization Methods
        internal bool Serialize( DatabaseSerialization          serializer ,
                                 Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager )
        {
            // Runs before the business-object check so an abort request is seen before any query
            // work starts.
            serializer.OnCheckingAbort();
            // Returns false only when the ObjectClassChars export is rejected here; an empty query
            // result still returns true with no instances added.
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "ObjectClassChars", "EXPORT"))
                return false;

            serializer.OnSerializationProgress( AIBusinessObjectType.ObjectClassChars );

            // The direct cast throws InvalidCastException if the standard instance's Tag is not a
            // PlantStandard.
            PlantStandard standard =  (PlantStandard)serializer.StandardInstance.Tag;            
            AIBusinessObject         classObjClassBusinessObject    = businessObjectManager.Schema.BusinessObjects[ AIBusinessObjectType.TechnicalClassObjectClassRelation ];
            // GetQueryRecord casts each of these instances' Tag to PlantClass or
            // PlantTechnicalClass, so the class and technical class instances must already carry
            // their database rows in Tag.
            BusinessObjectInstance[] objectClassesInstances         = businessObjectManager.BusinessObjects[ AIBusinessObjectType.Class ];
            BusinessObjectInstance[] technicalClassesInstances      = businessObjectManager.BusinessObjects[ AIBusinessObjectType.TechnicalClassDefinition ];
            
            // GetQueryRecord returns null when either instance array is null, and then no query
            // runs and nothing is added. With non-null but empty arrays it keeps only the STD_SQ
            // condition.
            PlantClassObjTechClass  plantTechnicalClassObjClassRelation     = GetQueryRecord( standard, objectClassesInstances, technicalClassesInstances );
            PlantClassObjTechClassTable plantTechnicalClassObjClassRelations = ( plantTechnicalClassObjClassRelation != null ) ? QueryTechnicalClassObjClassRelations( plantTechnicalClassObjClassRelation ) : null;

            string lookupGUID = "";
            if(plantTechnicalClassObjClassRelations != null)
            {
                // Paired with FinalizeDevidedQuery after the loop; both are skipped when no query
                // ran.
                InitializeDevidedQuery( serializer, plantTechnicalClassObjClassRelations.Count );

                foreach ( PlantClassObjTechClass techClassObjClassRelation in plantTechnicalClassObjClassRelations.Rows )
                {
                    BusinessObjectInstance TechnicalClassObjClassRelationBoInstance = new BusinessObjectInstance( classObjClassBusinessObject );
                    // Copies the row's column values into the instance; the Class and
                    // TechnicalClass properties are then overwritten with references below.
                    InitializeColumnProperties( TechnicalClassObjClassRelationBoInstance, techClassObjClassRelation );

                    // Resolves the technical class name to an exported instance. A result starting
                    // with "###Warning:" and ending with "not exported!###" means there is none,
                    // and the plain name is stored instead. Deserialize treats any value that
                    // matches no instance key as a name, so both forms read back correctly.
                    lookupGUID = businessObjectManager.FindGUIDForObject( AIBusinessObjectType.TechnicalClassDefinition,
                                                                          "Class",
                                                                          techClassObjClassRelation.TechnicalClass.GetValue(),
                                                                          null );
                    
                    // Example: technical class "TC1" was not exported, so the property holds
                    // "TC1"; had it been exported, it would hold that instance's GUID.
                    if ( lookupGUID.StartsWith( "###Warning:" ) && lookupGUID.EndsWith( "not exported!###" ) )
                        TechnicalClassObjClassRelationBoInstance.Properties["TechnicalClass"].Value = techClassObjClassRelation.TechnicalClass.GetValue();
                    else
                        TechnicalClassObjClassRelationBoInstance.Properties["TechnicalClass"].Value = lookupGUID;

                    // Same resolution for the object class; the row's ClassName value is matched
                    // against the "Class" property of exported Class instances.
                    lookupGUID = businessObjectManager.FindGUIDForObject( AIBusinessObjectType.Class,
                                                                          "Class",
                                                                          techClassObjClassRelation.ClassName.GetValue(),
                                                                          null );
                    
                    if ( lookupGUID.StartsWith( "###Warning:" ) && lookupGUID.EndsWith( "not exported!###" ) )
                        TechnicalClassObjClassRelationBoInstance.Properties["Class"].Value = techClassObjClassRelation.ClassName.GetValue();
                    else
                        TechnicalClassObjClassRelationBoInstance.Properties["Class"].Value = lookupGUID;
                    
                    // Deserialize later reads these back through
                    // BusinessObjects[AIBusinessObjectType.TechnicalClassObjectClassRelation].
                    businessObjectManager.BusinessObjects.Add( TechnicalClassObjClassRelationBoInstance );
                }
                
                FinalizeDevidedQuery();
            }

            return true;
        }

        internal bool Deserialize( DatabaseSerialization                 serializer,
                                   Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager )
        {
            // Returns false when the import check rejects ObjectClassChars, when no relation
            // instances exist, or when the service call throws. Otherwise it returns true, and
            // rows that failed show up only in each instance's ImportState.
            serializer.OnCheckingAbort();
            if (!BusinessObjectChecked((JobDriver)serializer.JobDriver, "ObjectClassChars", "IMPORT"))
                return false;

            BusinessObjectInstance[] techClassObjClassRelationInstances = businessObjectManager.BusinessObjects[ AIBusinessObjectType.TechnicalClassObjectClassRelation ];

            // Only a null array stops the import here; an empty array passes on to the batch
            // setup.
            if ( techClassObjClassRelationInstances == null )
                return false;

            serializer.OnSerializationProgress( AIBusinessObjectType.ObjectClassChars );
            serializer.OnSubSerializationStart( techClassObjClassRelationInstances.Length );

            BusinessObjectInstance objectInstance;
            BusinessObjectInstance plantClassBOInstance;            
            BusinessObjectInstance techClassBOInstance;


            BusinessObjectInstance plantStandardInstance              = serializer.StandardInstance;
            // The as cast yields null for a Tag of another type, and the StdSq read inside the
            // loop would then throw NullReferenceException.
            PlantStandard              plantStandardBO                   = plantStandardInstance.Tag as PlantStandard;
            
            PlantClassObjTechClassTable plantTechnicalClassObjClassRelations = null;
            
            // Maps the key "stdSq-className-technicalClass" to the instance's index in
            // techClassObjClassRelationInstances. It is cleared for each batch, so duplicates are
            // caught only within one batch, and the indices let returned rows find their instances
            // again.
            Hashtable logInformation = new Hashtable();

            InitializeDevidedQuery( serializer, techClassObjClassRelationInstances.Length );
            
            // One pass per batch; DevideQueryIn gives the number of batches and serializer.MaxRows
            // the batch size.
            for ( int devidedQueryCounter = 0; devidedQueryCounter < DevideQueryIn; ++devidedQueryCounter )
            {
                serializer.OnSubSerializationProgress( AIBusinessObjectType.ObjectClassChars );

                // Entry i holds the key of the i-th row added to this batch's table; the integer
                // parsed from an error log's LogID indexes it to name the failing row.
                ArrayList logInformationIndex = new ArrayList(); 
                
                logInformation.Clear();
                plantTechnicalClassObjClassRelations = new PlantClassObjTechClassTable();
                    
                // Upper bound of this batch. Example: with MaxRows 100, 250 instances and three
                // batches, batch 0 covers 0..99 and batch 1 covers 100..199. The last batch is cut
                // to the array length below, so it covers 200..249.
                int maxQueryBoxes = serializer.MaxRows*( devidedQueryCounter+1 );

                // The last batch always ends at the array length, which takes in the remainder.
                if(devidedQueryCounter.Equals(DevideQueryIn-1))
                    maxQueryBoxes = techClassObjClassRelationInstances.Length;

                for ( int classesTechClassRelationRow = serializer.MaxRows*devidedQueryCounter;
                      classesTechClassRelationRow < maxQueryBoxes;
                      ++classesTechClassRelationRow )
                {
                    objectInstance                           = techClassObjClassRelationInstances[classesTechClassRelationRow];
                    PlantClassObjTechClass plantTechnicalClassObjClassRelation     = new PlantClassObjTechClass();

                    // Every row takes the sequence of the standard being imported into, whatever
                    // it was in the source.
                    plantTechnicalClassObjClassRelation.StdSq.SetValue( plantStandardBO.StdSq.GetValue( 0 ) );

                    // The Class and TechnicalClass properties hold either a GUID of an instance in
                    // the file (whose Class is the name; its Tag holds a row only when the import
                    // added it) or a plain name. A plain name is written when the referenced class
                    // was not exported. When no instance matches, the value itself is used as the
                    // name.
                    plantClassBOInstance = businessObjectManager.BusinessObjects[objectInstance.Properties["Class"].ToString()];                    
                    // Both lookups index the manager by the stored string; a plain name matches no
                    // instance key and yields null.
                    techClassBOInstance  = businessObjectManager.BusinessObjects[objectInstance.Properties["TechnicalClass"].ToString()];

                    if ( plantClassBOInstance == null )
                        plantTechnicalClassObjClassRelation.ClassName.SetValue( objectInstance.Properties["Class"].ToString() );
                    else
                        plantTechnicalClassObjClassRelation.ClassName.SetValue( plantClassBOInstance.Properties["Class"].ToString() );

                    if ( techClassBOInstance == null )
                        plantTechnicalClassObjClassRelation.TechnicalClass.SetValue( objectInstance.Properties["TechnicalClass"].ToString() );
                    else
                        plantTechnicalClassObjClassRelation.TechnicalClass.SetValue( techClassBOInstance.Properties["Class"].ToString() );

                    // Duplicate test on standard, class name and technical class. Example: a
                    // second instance resolving to standard 12, class "Pump" and technical class
                    // "TC1" produces "12-Pump-TC1" again and takes the warning branch.
                    if ( !logInformation.Contains( plantTechnicalClassObjClassRelation.StdSq.GetValue( 0 ) + "-" +
                                                   plantTechnicalClassObjClassRelation.ClassName.GetValue() + "-" +
                                                   plantTechnicalClassObjClassRelation.TechnicalClass.GetValue()))
                    {
                        // The order of these three additions must stay in step: the table
                        // position, the logInformationIndex position and the stored row index all
                        // describe the same row.
                        plantTechnicalClassObjClassRelations.Add( plantTechnicalClassObjClassRelation );
                        // Uses the AIIMIMPKEYSEP separator instead of "-" because
                        // GetDisplayKeyValue receives this key to build the text shown in error
                        // messages.
                        logInformationIndex.Add(plantTechnicalClassObjClassRelation.StdSq.GetValue(0)+
                                                    "AIIMIMPKEYSEP"+plantTechnicalClassObjClassRelation.ClassName.GetValue()+
                                                    "AIIMIMPKEYSEP"+plantTechnicalClassObjClassRelation.TechnicalClass.GetValue());
                        logInformation.Add(plantTechnicalClassObjClassRelation.StdSq.GetValue(0)+"-"+
                                           plantTechnicalClassObjClassRelation.ClassName.GetValue()+"-"+
                                           plantTechnicalClassObjClassRelation.TechnicalClass.GetValue(), classesTechClassRelationRow);
                    }
                    else
                    {
                        // Only later occurrences are rejected; the first instance with the key
                        // stays in the batch and is imported normally.
                        LogManager.Instance().LogWarning( LogFlow.Import, LogType.SingleBO, Translator.LoadString("TEXT_ERROR_ALREADY_ADDED", 
                            Translator.LoadString("BusinessObjectType.ObjectClassChars"), 
                            plantTechnicalClassObjClassRelation.StdSq.GetValue(0)+"-"+
                            plantTechnicalClassObjClassRelation.ClassName.GetValue()+"-"+
                            plantTechnicalClassObjClassRelation.TechnicalClass.GetValue()));
                        objectInstance.ImportState = AIBusinessObjectImportState.Error;
                    }
               
                }

                PlantClassObjTechClassTable importedTechnicalClassObjClassRelations = null;
                LogTable importedTechnicalClassObjClassRelationsErrorMessages       = new LogTable();
                
                try
                {
                      // Both arguments are passed by ref: the service can replace the row table
                      // and fills the log table. The row states read below come from what it hands
                      // back.
                      technicalClassObjClassRelationManagement.ImportClassObjTechClass( ref plantTechnicalClassObjClassRelations, 
                                                                                                ref importedTechnicalClassObjClassRelationsErrorMessages);
                }
                catch(Exception ex)
                {
                    // Returning here ends the whole import, so later batches are not sent and
                    // OnSubSerializationFinnish is not called for this batch.
                    LogManager.Instance().LogError(LogFlow.Import, LogType.SingleBO, ex);
                    return false;
                }
              
                // The table handed back by ref is the one whose row states decide each instance's
                // import state below.
                importedTechnicalClassObjClassRelations = plantTechnicalClassObjClassRelations;

                foreach (Weltador.Application.PlantDesignManagement.Log log in importedTechnicalClassObjClassRelationsErrorMessages)
                {
                    // Logs with an empty message are skipped. Each other log's LogID must parse as
                    // an integer within logInformationIndex; otherwise int.Parse or the indexer
                    // throws out of this method.
                    if( !log.Message.GetValue().Equals("") )
                        LogManager.Instance().LogError( LogFlow.Import, LogType.SingleBO, Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN", 
                            Translator.LoadString("BusinessObjectType.ObjectClassChars"),
                            GetDisplayKeyValue(AIBusinessObjectType.ObjectClassChars, logInformationIndex[int.Parse(log.LogID.GetValue())].ToString())), 
                            new Exception(log.Message.GetValue()));
                }

                if ( importedTechnicalClassObjClassRelations != null )
                {
                    // The row values recorded from techClassObjClassRelationInstances are used as
                    // indices into this array.
                    BusinessObjectInstance[] techClassObjClassRelationInst = businessObjectManager.BusinessObjects[AIBusinessObjectType.TechnicalClassObjectClassRelation];

                    for ( int i = 0; i < importedTechnicalClassObjClassRelations.Count; i++ )
                    {
                        PlantClassObjTechClass techClassObjClassRelation = importedTechnicalClassObjClassRelations[i];

                        int row = 0;

                        try
                        {
                            // A missing key makes the Hashtable indexer return null, and unboxing
                            // null to int throws NullReferenceException. The catch logs a
                            // missing-value error and skips the row, leaving its instance's state
                            // unchanged.
                            row = ( int )logInformation[techClassObjClassRelation.StdSq.GetValue(0) + "-" +
                                                        techClassObjClassRelation.ClassName.GetValue() + "-" +
                                                        techClassObjClassRelation.TechnicalClass.GetValue()];
                        }
                        catch(Exception )
                        {
                            LogManager.Instance().LogError( LogFlow.Import, LogType.SingleBO, 
                                                            Translator.LoadString("TEXT_ERROR_BO_IMPORT", 
                                                                                    Translator.LoadString("BusinessObjectType.ObjectClassChars"), 
                                                                                    techClassObjClassRelation.ClassName.GetValue()+"-"+techClassObjClassRelation.TechnicalClass.GetValue()), 
                                                    new Exception(Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL", 
                                                                                        Translator.LoadString("BusinessObjectType.ObjectClassChars") )));
                            continue;
                        }

                        BusinessObjectInstance businessObjectInstance = techClassObjClassRelationInst[row];

                        // Added rows mark the instance Ok and keep the row in Tag; Unchanged rows
                        // mark it Error; any other row state leaves ImportState as it was.
                        if ( techClassObjClassRelation.RowState.Equals( ElredorDataRowState.Added ) )
                        {
                            businessObjectInstance.ImportState = AIBusinessObjectImportState.Ok;
                            businessObjectInstance.Tag         = techClassObjClassRelation;
                        }
                        else if ( techClassObjClassRelation.RowState.Equals( ElredorDataRowState.Unchanged ) )
                            businessObjectInstance.ImportState = AIBusinessObjectImportState.Error;
                    }
                }
                // Closes the sub-progress opened for this batch before the next batch starts.
                serializer.OnSubSerializationFinnish(); 
            }

            return true;
        }

        /// <summary>
        /// Check existance of technical class object class reference for analyze stage. 
        /// </summary>
        /// <param name="paramValues"></param>
        public void AnalyzeImport(JobDriver jobDriver, System.Collections.Hashtable paramValues, MigrationDriver migrationDriver, PlantStandard plantStandard)
        {
            // Query starts as an empty record assigned to BusinessObject; Insert stays null until
            // a candidate row is built from the resolved names.
            PlantClassObjTechClass Query = new PlantClassObjTechClass();
            PlantClassObjTechClass Insert = null;

            BusinessObject = Query;
            // Builds the label for this instance's messages from its Class and TechnicalClass
            // values (see GetIdentifier).
            Identifier = GetIdentifier(paramValues);
            // When mandatory values are missing, nothing else happens for this instance.
            if(CheckMandatoryValues(paramValues))
            {
                string dicTechnicalClass = "";
                string dicClassName = "";
                // These locals keep the values from the file, which are GUIDs or plain names. The
                // Instance entries are overwritten below, but the later reference checks still use
                // these originals.
                string techClass = ((Hashtable)paramValues["Instance"])["TechnicalClass"].ToString();
                string className = ((Hashtable)paramValues["Instance"])["Class"].ToString();

                if (plantStandard != null)
                {
                    double stdSq = plantStandard.StdSq.GetValue(0);

                    //     Check existance of technical class -reference after import, just to ensure reference didn't deleted during import stage.
                    if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalClassDefinition, techClass, true))
                    {
                        // Element 2 of the migration array holds the technical class row resolved
                        // for the GUID. Its name replaces the GUID in the Instance hashtable, so
                        // the property analysis later compares names.
                        dicTechnicalClass = ((migrationDriver.InstanceObjects[techClass] as System.Array).
                                                GetValue(2) as PlantTechnicalClass).TechnicalClass.GetValue();
                        ((Hashtable)paramValues["Instance"])["TechnicalClass"] = dicTechnicalClass;
                    }

                    //     Check existance of class reference after import, just to ensure reference didn't deleted during import stage.
                    if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, className, true))
                    {
                        // Same replacement for the object class: the GUID in the Instance
                        // hashtable becomes the resolved class name.
                        dicClassName = ((migrationDriver.InstanceObjects[className] as System.Array).
                                GetValue(2) as PlantClass).ClassName.GetValue();
                        ((Hashtable)paramValues["Instance"])["Class"] = dicClassName;
                    }
                    //     Check if new value set is already there.
                    if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.TechnicalClassDefinition, techClass, true) &&
                        CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, className, true))
                    {
                        // With both references resolved, the cache is searched by standard and
                        // resolved names; a hit is cloned into Insert, a miss builds Insert from
                        // the names. When either reference is unresolved,
                        // Analyze_ExistTechnicalClassObjectClassRelation falls back to the raw
                        // value for that side and fills Insert itself.
                        Query = ExistTechnicalClassObjClassRelation(stdSq, dicClassName, dicTechnicalClass);

                        if (Query == null)
                        {
                            Insert = new PlantClassObjTechClass();
                            Insert.StdSq.SetValue(stdSq);
                            Insert.ClassName.SetValue(dicClassName);
                            Insert.TechnicalClass.SetValue(dicTechnicalClass);
                        }
                        else
                            Insert = (PlantClassObjTechClass)Query.Clone();//copy 
                    }
                    else
                        Query = Analyze_ExistTechnicalClassObjectClassRelation(stdSq, techClass, className, migrationDriver, ref Insert);

                    //     If no reference exists then a new must be created.
                    if (Query == null)
                    {
                        // No existing relation was found, so it is reported as new and then
                        // validated.
                        Query = new PlantClassObjTechClass();

                        try
                        {
                            // standardName is passed on so that a class-not-found exception can
                            // name the standard.
                            string standardName = plantStandard.StdName.GetValue();
                            int logType = (int)AnalyzeMessageState.New;
                            string boType = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString());
                            LocalizeEngine localizeEngine = Translator;
                            string errorMessageID = "TEXT_AI_NEW_CLASSTECHCLASS_IMPORTED";
                            string[] errorMessageData = new string[3] {
                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString()), 
                    Insert.ClassName.GetValue(), 
                    Insert.TechnicalClass.GetValue() };

                            // The New message is sent before the check on the next line, so a
                            // failing check produces a New message followed by a Warning.
                            OnAnalyzeImportStateMessage((AnalyzeMessageState)logType, boType, localizeEngine.LoadString(errorMessageID, errorMessageData));
                            // Throws InvalidPlantClassException when the class name is not among
                            // the cached class rows of this standard. A "%" class name throws a
                            // plain Exception, which the last catch swallows without any message.
                            Query = Analyze_PrepairNewTechnicalClassObjClassRelation(Insert, standardName);
                        }
                        catch (InvalidPlantClassException ipce)
                        {
                            // Invalid class or technical class references are reported as
                            // warnings, and the analysis goes on with the next instance.
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString()), ipce.ExceptionMessage);
                        }
                        catch (InvalidTechnicalClassException itce)
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString()), itce.ExceptionMessage);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // An existing relation was found: only its properties are compared with
                        // the file values, and nothing is reported as new.
                        AnalyseInstanceProperties(Query, paramValues, migrationDriver, AIBusinessObjectType.TechnicalClassObjectClassRelation);
                        return;
                    }
                }
                else
                {
                    // Without a standard nothing is queried; two warnings are sent, one for the
                    // invalid reference and one saying the relation is not imported.
                    int logType = (int)AnalyzeMessageState.Warning;
                    string boType = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString());
                    LocalizeEngine localizeEngine = Translator;
                    string errorMessageID = "TEXT_AI_CLASSTECHCLASS";
                    string[] errorMessageData = new string[3] {
                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString()),
                    className,
                    techClass
                  };

                    // logType is set again to Warning, so the second message below has the same
                    // severity as the first.
                    OnAnalyzeImportStateMessage((AnalyzeMessageState)logType, boType, localizeEngine.LoadString(errorMessageID, errorMessageData) + " : " + Translator.LoadString("TEXT_INVALID_BO_REF")); logType = (int)AnalyzeMessageState.Warning;
                    boType = Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString());
                    localizeEngine = Translator;
                    errorMessageID = "TEXT_AI_CLASSTECHCLASS_NOT_IMPORT";
                    errorMessageData = new string[3] {
                    Translator.GetTermValue("AIBOType." + AIBusinessObjectType.ObjectClassChars.ToString()),
                    className,
                    techClass
                  };

                    OnAnalyzeImportStateMessage((AnalyzeMessageState)logType, boType, localizeEngine.LoadString(errorMessageID, errorMessageData));
                }
            }
        }

        /// <summary>
        /// QueryTechnicalClassObjClassRelation
        /// </summary>
        /// <param name="standardSequence"></param>
        /// <returns></returns>
        public PlantClassObjTechClassTable QueryTechnicalClassObjClassRelation( double standardSequence )
        {
            // Public wrapper that returns every relation of the given standard, with aggregate and
            // array columns excluded from the result.
            return QueryTechnicalClassObjClassRelations( standardSequence );
        }

        public void QueryTechnicalClassObjClassRelations(double standardSq, Hashtable techClasses, Hashtable classes)
        {
            // Both lists are rebuilt on each call, and the cache field is replaced, not merged, so
            // relations from an earlier call are discarded.
            StringCollection techClassList = new StringCollection();
            StringCollection classList = new StringCollection();
            techClassObjClassRelationsInAnalyzeImport = new PlantClassObjTechClassTable();
            
            IDictionaryEnumerator techClassesEnumerator = techClasses.GetEnumerator();
            
            while(techClassesEnumerator.MoveNext())
            {
                // Each value in both hashtables must be an array whose element 2 is the resolved
                // row; another value type makes this cast throw.
                PlantTechnicalClass plantTechnicalClass = (PlantTechnicalClass)(techClassesEnumerator.Value as System.Array).GetValue(2);
                techClassList.Add(plantTechnicalClass.TechnicalClass.GetValue());
            }
            
            IDictionaryEnumerator classesEnumerator = classes.GetEnumerator();
            
            while (classesEnumerator.MoveNext() )
            {
                PlantClass plantClass = (PlantClass)(classesEnumerator.Value as System.Array).GetValue(2);
                classList.Add(plantClass.ClassName.GetValue());
            }

            // Both collections are non-null here, so the builder always returns a query. If both
            // are empty, only the STD_SQ condition remains and every relation of the standard is
            // fetched.
            PlantClassObjTechClass techClassObjClassrel = QueryTechnicalClassObjectClassRelations( standardSq, classList, techClassList );
            PlantClassObjTechClassTable plantTechClassObjClassrels = QueryTechnicalClassObjClassRelations( techClassObjClassrel );
            
            // Rows are copied one by one into the cache that ExistTechnicalClassObjClassRelation
            // scans.
            for ( int i = 0; i < plantTechClassObjClassrels.Rows.Count; i++ )
            {
                PlantClassObjTechClass plantTechClassObjClassrel = ( PlantClassObjTechClass )plantTechClassObjClassrels.Rows[i];
                techClassObjClassRelationsInAnalyzeImport.Add( plantTechClassObjClassrel );
            }
        }

        public void QueryClassesForAnalyzeImport(double stdSQ, ArrayList techClassObjClassRels, MigrationDriver migrationDriver)
        {
            // Replaced on each call; ExistPlantClass reads only the rows found by the latest call.
            classesNotExportedForImport = new PlantClassTable();
            StringCollection plantClasses = new StringCollection();

            // GetMaxRows returns text; int.Parse throws FormatException if it is not a whole
            // number. The value is the page size for the class queries below.
            int maxQueryBoxes = Int32.Parse(GetMaxRows());
            BusinessObject = new PlantClassObjTechClass();
            
            for(int i=0;i<techClassObjClassRels.Count;i++)
            {
                // Each list element is a parameter hashtable shaped like AnalyzeImport's
                // paramValues, with properties under "Instance".
                string className = ((Hashtable)((Hashtable)techClassObjClassRels[i])["Instance"])["Class"].ToString();
                string name;
                
                // A class GUID found in the migration is replaced by its class name; any other
                // value is taken as the name itself.
                if (CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, className, true))
                    name = ((migrationDriver.InstanceObjects[className] as Array).
                                GetValue(2) as PlantClass).ClassName.GetValue();
                else
                    name = className;

                // StringCollection.Contains compares case-sensitively, so "Pump" and "PUMP" are
                // both queried.
                if ( !plantClasses.Contains(name))
                    plantClasses.Add(name);
            }
            
            if(plantClasses.Count>0)
            {
                // Number of pages. Example: 250 distinct names and maxQueryBoxes 100 give 2.5,
                // rounded up to 3 runs with offsets 0, 100 and 200.
                double NoOfRuns = Math.Ceiling((double)plantClasses.Count/maxQueryBoxes);
                
                for (int i=0;i<(int)NoOfRuns;i++)
                {
                    // The full name list goes with every run, together with a page size of
                    // maxQueryBoxes and an offset of maxQueryBoxes * i.
                    PlantClassTable classes = migrationDriver.ClassDriver.QueryPlantClasses( stdSQ, plantClasses, maxQueryBoxes, maxQueryBoxes * i );
                    
                    for ( int j = 0; j < classes.Rows.Count; j++ )
                    {
                        PlantClass plantClass = ( PlantClass )classes.Rows[j];
                        classesNotExportedForImport.Add( plantClass );
                    }
                }
            }
        }

        /// <summary>
        /// Exclude all fields with aggregates from datatable.
        /// </summary>
        /// <param name="view">Datatable with all fields</param>
        /// <returns>Datatable afther exclude</returns>
        private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
        {
            // Marks every Aggregate or Array column to be left out of query results. The view is
            // changed in place and the same object is returned, which lets the caller cast it back
            // to PlantClassObjTechClass.
            foreach (ElredorDataColumn column in view.Columns)
            {
                if (column.Type.Equals( ElredorAttributeType.Aggregate) || column.Type.Equals( ElredorAttributeType.Array))
                    view[column.Name].ExcludeQueryResult();
            }
            return view;
        }
        #endregion

        #region Private methods

        #region Analyze Import methods

        private PlantClassObjTechClass Analyze_PrepairNewTechnicalClassObjClassRelation(PlantClassObjTechClass plantTechnicalClassDesignPartClassRelation, string standardName)
        {
            // A class name of "%" is rejected with a plain Exception, which AnalyzeImport catches
            // silently.
            if(!plantTechnicalClassDesignPartClassRelation.ClassName.GetValue().Equals("%"))
            {
                // Searches classesNotExportedForImport, so QueryClassesForAnalyzeImport must have
                // run. A class absent from it raises InvalidPlantClassException naming the class
                // and the standard.
                if(ExistPlantClass(plantTechnicalClassDesignPartClassRelation.StdSq.GetValue(0),
                    plantTechnicalClassDesignPartClassRelation.ClassName.GetValue())==null)
                    throw new InvalidPlantClassException(plantTechnicalClassDesignPartClassRelation.ClassName.GetValue(),
                        standardName);
            }
            else
                throw new Exception();

            
            
            // On success the input record is returned unchanged.
            return plantTechnicalClassDesignPartClassRelation;
        }        

        #endregion

        private string GetIdentifier(Hashtable paramValues)
        {
            // Only null counts as missing here; an empty string still selects a name-based label.
            object techClass = ((Hashtable)paramValues["Instance"])["TechnicalClass"];
            object plantClass = ((Hashtable)paramValues["Instance"])["Class"];
            // With neither value present the GUID is shown in brackets. Example: TechnicalClass
            // null and Class "Pump" give " " plus TEXT_GETID_CLASS filled with "Pump"; the
            // name-based labels all start with a space.
            if(techClass==null && plantClass ==null)
                return "["+((Hashtable)paramValues["Instance"])["GUID"].ToString()+"]";
            else
                if(techClass == null)
                    return " "+Translator.LoadString("TEXT_GETID_CLASS", plantClass.ToString());
                else
                    if(plantClass == null)
                        return " "+Translator.LoadString("TEXT_GETID_ARTTECHSPEC_TECHCLASS",techClass.ToString());
                    else
                        return " "+Translator.LoadString("TEXT_GETID_TECHCLASSARTCLASSREL", techClass.ToString(), plantClass.ToString());
        }

        #endregion

        #region Count methods
        internal long   Count()
        {
            // Counts every row of PLANT_CLASS_OBJ_TECH_CLASS, across all standards.
            return CountExecute( "PLANT_CLASS_OBJ_TECH_CLASS", null );
        }

        internal long Count( String condition )
        {
            // The condition text is passed to CountExecute unchanged.
            return CountExecute( "PLANT_CLASS_OBJ_TECH_CLASS", condition );
        }

        internal long Count(double stdSq, ElredorDataTable techClassTab, ElredorDataTable classTab)
        {
            // The count comes from running the full query and counting the returned rows. An empty
            // class or technical class table gives a null query, and 0 is returned without any
            // query.
            PlantClassObjTechClass plantTechnicalClassObjClassRelation     = GetQueryRecord(stdSq, techClassTab, classTab);
            PlantClassObjTechClassTable plantTechnicalClassObjClassRelations = (plantTechnicalClassObjClassRelation != null) ? QueryTechnicalClassObjClassRelations( plantTechnicalClassObjClassRelation ) : null;

            if ( plantTechnicalClassObjClassRelations != null )
                return plantTechnicalClassObjClassRelations.Count;

            return 0;
        }
        #endregion

        #region Private Methods

        private PlantClassObjTechClass GetQueryRecord(double stdSq, ElredorDataTable techClassTab, ElredorDataTable classTab)
        {
            PlantClassObjTechClass Query = new PlantClassObjTechClass();
            // Unlike the instance-based builder, an empty table here returns null instead of
            // dropping that condition.
            if (classTab.Count == 0 || techClassTab.Count == 0)
                return null;
            string[] classes = new string[classTab.Count];            
            string[] techClasses = new string[techClassTab.Count];
            for (int i = 0; i < classTab.Count; i++)
            {
                // Class names come from each class row's CLASS column, and technical class names
                // from the TECHNICAL_CLASS column of the other table.
                ElredorDataColumn clas = classTab.Rows[i].Columns["CLASS"];
                classes[i] = clas.GetValue(classTab.Rows[i]).ToString();
            }
            for (int j = 0; j < techClassTab.Count; j++)
            {
                ElredorDataColumn clas = techClassTab.Rows[j].Columns["TECHNICAL_CLASS"];
                techClasses[j] = clas.GetValue(techClassTab.Rows[j]).ToString();
            }
            int count = 0;
            ArrayList orCondition = new ArrayList();
            ArrayList tempValues = new ArrayList();
            ArrayList attrValues = new ArrayList();
            int startIndex = 0;
            if (classes.Length != 0)
            {
                // Lists longer than MAXROWSINCONDITION are split into IN conditions of at most
                // that size. Example: with a limit of 1000, 2500 names give count 2, two full
                // chunks and a remainder chunk of 500; exactly 1000 names stay in one condition.
                if (classes.Length > AIConstants.MAXROWSINCONDITION)
                {
                    count = classes.Length / AIConstants.MAXROWSINCONDITION;
                    attrValues.AddRange(classes);
                    for (int countOR = 1; countOR <= count; countOR++)
                    {
                        // GetRange returns a view over attrValues, and ToArray copies the chunk,
                        // so each condition holds its own array.
                        tempValues = attrValues.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn,
                           tempValues.ToArray(typeof(string))));
                        startIndex = startIndex + AIConstants.MAXROWSINCONDITION;
                    }
                    // Adds the remainder chunk only when the length is not an exact multiple of
                    // the limit; 2000 names give exactly two chunks.
                    if (count * AIConstants.MAXROWSINCONDITION < classes.Length)
                    {
                        tempValues = attrValues.GetRange(startIndex, attrValues.Count - count * AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn,
                            tempValues.ToArray(typeof(string))));
                    }
                }
            }
            if (classes.Length != 0)
            {
                // count is non-zero only when the list was split, so a short list gets a single IN
                // condition with the whole array.
                if (count != 0)
                {
                    foreach (ElredorSimpleCondition cond in orCondition)
                    {
                        // Each class chunk is added to the query with category Or, so the class
                        // chunks are alternatives to one another.
                        Query.AddCondition(cond, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    ElredorSimpleCondition handled = new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, classes);
                    Query.AddCondition(handled);
                }
            }
            int count1 = 0;
            orCondition.Clear();
            // Resets the chunking state for the technical class list. Clearing tempValues, a range
            // view, also removes its elements from attrValues; the conditions already built keep
            // their copied arrays.
            tempValues.Clear();
            attrValues.Clear();
            startIndex = 0;
            if (techClasses.Length != 0)
            {
                if (techClasses.Length > AIConstants.MAXROWSINCONDITION)
                {
                    count1 = techClasses.Length / AIConstants.MAXROWSINCONDITION;
                    attrValues.AddRange(techClasses);
                    for (int countOR = 1; countOR <= count1; countOR++)
                    {
                        tempValues = attrValues.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn,
                           tempValues.ToArray(typeof(string))));
                        startIndex = startIndex + AIConstants.MAXROWSINCONDITION;
                    }
                    if (count1 * AIConstants.MAXROWSINCONDITION < techClasses.Length)
                    {
                        tempValues = attrValues.GetRange(startIndex, attrValues.Count - count1 * AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn,
                            tempValues.ToArray(typeof(string))));
                    }
                }
            }
            if (techClasses.Length != 0)
            {
                if (count1 != 0)
                {
                    ElredorCondition techCondition = null;
                    foreach (ElredorSimpleCondition cond in orCondition)
                    {
                        // Folds the technical class chunks into one condition: chunks A, B and C
                        // give (A or B) or C.
                        techCondition = (techCondition == null) ? cond : techCondition.Or(cond);
                    }
                    // The combined technical class condition is added with category And, so a row
                    // must match a technical class as well as a class.
                    Query.AddCondition(techCondition, ElredorConditionCategoryType.And);
                }
                else
                {
                    ElredorSimpleCondition handled = new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClasses);
                    Query.AddCondition(handled, ElredorConditionCategoryType.And);
                }
            }
            // The standard filter is added last with the default category.
            ElredorCondition condStdSQ    = new ElredorSimpleCondition( Query.Columns["STD_SQ"], ElredorConditionOperatorType.Equal, stdSq );
            Query.AddCondition(condStdSQ);
            return Query;
        }

        private PlantClassObjTechClass GetQueryRecord(PlantStandard plantStandard,
            BusinessObjectInstance[] classes, BusinessObjectInstance[] techClasses)
        {
            PlantClassObjTechClass Query = new PlantClassObjTechClass();
            // Only null arrays return null. Empty arrays drop their condition, and with both empty
            // only STD_SQ is left.
            if (classes == null || techClasses == null)
                return null;
            string[] classList = new string[classes.Length];
            string[] techClassList = new string[techClasses.Length];
            for (int i=0;i<classes.Length;i++)
            {
                // The Tag of each class instance must hold a PlantClass, and the next loop needs a
                // PlantTechnicalClass; the casts throw otherwise.
                PlantClass plantClass = (PlantClass)classes[i].Tag;
                classList[i] = plantClass.ClassName.GetValue();
            }
            for (int i = 0; i < techClasses.Length; i++)
            {
                PlantTechnicalClass plantTechnicalClass = (PlantTechnicalClass)techClasses[i].Tag;
                techClassList[i] = plantTechnicalClass.TechnicalClass.GetValue();
            }
            int count = 0;
            ArrayList orCondition = new ArrayList();
            ArrayList tempValues = new ArrayList();
            ArrayList attrValues = new ArrayList();
            int startIndex = 0;
            if (classList.Length != 0)
            {
                // Same chunking as the table-based builder: names above
                // AIConstants.MAXROWSINCONDITION are split into IN conditions with a smaller
                // remainder chunk.
                if (classList.Length > AIConstants.MAXROWSINCONDITION)
                {
                    count = classList.Length / AIConstants.MAXROWSINCONDITION;
                    attrValues.AddRange(classList);
                    for (int countOR = 1; countOR <= count; countOR++)
                    {
                        tempValues = attrValues.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn,
                           tempValues.ToArray(typeof(string))));
                        startIndex = startIndex + AIConstants.MAXROWSINCONDITION;
                    }
                    if (count*AIConstants.MAXROWSINCONDITION<classList.Length)
                    {
                        tempValues = attrValues.GetRange(startIndex, attrValues.Count - count * AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn,
                            tempValues.ToArray(typeof(string))));
                    }
                }
            }
            if (classList.Length!=0)
            {
                if (count != 0)
                {
                    foreach (ElredorSimpleCondition cond in orCondition)
                    {
                        // Class chunks are added one by one with category Or, as in the other
                        // builders.
                        Query.AddCondition(cond, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    ElredorSimpleCondition handled = new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, classList);
                    Query.AddCondition(handled);
                }
            }
            int count1 = 0;
            orCondition.Clear();
            tempValues.Clear();
            attrValues.Clear();
            startIndex = 0;
            if (techClassList.Length != 0)
            {
                if (techClassList.Length > AIConstants.MAXROWSINCONDITION)
                {
                    count1 = techClassList.Length / AIConstants.MAXROWSINCONDITION;
                    attrValues.AddRange(techClassList);
                    for (int countOR = 1; countOR <= count1; countOR++)
                    {
                        tempValues = attrValues.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn,
                           tempValues.ToArray(typeof(string))));
                        startIndex = startIndex + AIConstants.MAXROWSINCONDITION;
                    }
                    if (count1 * AIConstants.MAXROWSINCONDITION < techClassList.Length)
                    {
                        tempValues = attrValues.GetRange(startIndex, attrValues.Count - count1 * AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn,
                            tempValues.ToArray(typeof(string))));
                    }
                }
            }
            if (techClassList.Length != 0)
            {
                if (count1 != 0)
                {
                    ElredorCondition techCondition = null;
                    foreach (ElredorSimpleCondition cond in orCondition)
                    {
                        // Technical class chunks are joined with Or into a single condition, which
                        // is then added with And.
                        techCondition = (techCondition == null) ? cond : techCondition.Or(cond);
                    }
                    Query.AddCondition(techCondition, ElredorConditionCategoryType.And);
                }
                else
                {
                    ElredorSimpleCondition handled = new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassList);
                    Query.AddCondition(handled, ElredorConditionCategoryType.And);
                }
            }
            // The standard sequence comes from the export's PlantStandard record instead of a
            // parameter.
            ElredorCondition condStdSQ = new ElredorSimpleCondition(Query.Columns["STD_SQ"], ElredorConditionOperatorType.Equal,
                                     plantStandard.StdSq.GetValue(0));
            Query.AddCondition(condStdSQ);
            return Query;
        }

        private PlantClassObjTechClass QueryTechnicalClassObjectClassRelations( double stdSq, StringCollection classes, StringCollection techClasses )
        {
            PlantClassObjTechClass Query = new PlantClassObjTechClass();
            // Null collections return null; empty ones are handled like the empty arrays in the
            // instance-based builder.
            if (classes == null || techClasses == null)
                return null;
            string[] classList = new string[classes.Count];
            string[] techClassList = new string[techClasses.Count];
            for (int i = 0; i < classes.Count; i++)
            {
                // Copies the collections into arrays because the IN conditions take string arrays.
                classList[i] = classes[i].ToString();
            }
            for (int i = 0; i < techClasses.Count; i++)
            {
                techClassList[i] = techClasses[i].ToString();
            }
            int count = 0;
            ArrayList orCondition = new ArrayList();
            ArrayList tempValues = new ArrayList();
            ArrayList attrValues = new ArrayList();
            int startIndex = 0;
            if (classList.Length != 0)
            {
                // Chunking and condition layout match the other two builders, so a change to the
                // limit handling must be made in all three.
                if (classList.Length > AIConstants.MAXROWSINCONDITION)
                {
                    count = classList.Length / AIConstants.MAXROWSINCONDITION;
                    attrValues.AddRange(classList);
                    for (int countOR = 1; countOR <= count; countOR++)
                    {
                        tempValues = attrValues.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn,
                           tempValues.ToArray(typeof(string))));
                        startIndex = startIndex + AIConstants.MAXROWSINCONDITION;
                    }
                    if (count * AIConstants.MAXROWSINCONDITION < classList.Length)
                    {
                        tempValues = attrValues.GetRange(startIndex, attrValues.Count - count * AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn,
                            tempValues.ToArray(typeof(string))));
                    }
                }
            }
            if (classList.Length != 0)
            {
                if (count != 0)
                {
                    foreach (ElredorSimpleCondition cond in orCondition)
                    {
                        Query.AddCondition(cond, ElredorConditionCategoryType.Or);
                    }
                }
                else
                {
                    ElredorSimpleCondition handled = new ElredorSimpleCondition(Query.Columns["CLASSNAME"], ElredorConditionOperatorType.ValueIn, classList);
                    Query.AddCondition(handled);
                }
            }
            int count1 = 0;
            orCondition.Clear();
            tempValues.Clear();
            attrValues.Clear();
            startIndex = 0;
            if (techClassList.Length != 0)
            {
                if (techClassList.Length > AIConstants.MAXROWSINCONDITION)
                {
                    count1 = techClassList.Length / AIConstants.MAXROWSINCONDITION;
                    attrValues.AddRange(techClassList);
                    for (int countOR = 1; countOR <= count1; countOR++)
                    {
                        tempValues = attrValues.GetRange(startIndex, AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn,
                           tempValues.ToArray(typeof(string))));
                        startIndex = startIndex + AIConstants.MAXROWSINCONDITION;
                    }
                    if (count1 * AIConstants.MAXROWSINCONDITION < techClassList.Length)
                    {
                        tempValues = attrValues.GetRange(startIndex, attrValues.Count - count1 * AIConstants.MAXROWSINCONDITION);
                        orCondition.Add(new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn,
                            tempValues.ToArray(typeof(string))));
                    }
                }
            }
            if (techClassList.Length != 0)
            {
                if (count1 != 0)
                {
                    ElredorCondition techCondition = null;
                    foreach (ElredorSimpleCondition cond in orCondition)
                    {
                        // Each later technical class chunk is appended with Or to the condition
                        // built so far.
                        techCondition = (techCondition == null) ? cond : techCondition.Or(cond);
                    }
                    Query.AddCondition(techCondition, ElredorConditionCategoryType.And);
                }
                else
                {
                    ElredorSimpleCondition handled = new ElredorSimpleCondition(Query.Columns["TECHNICAL_CLASS"], ElredorConditionOperatorType.ValueIn, techClassList);
                    Query.AddCondition(handled, ElredorConditionCategoryType.And);
                }
            }
            // STD_SQ equality on the given sequence is the final condition.
            ElredorCondition condStdSQ = new ElredorSimpleCondition(Query.Columns["STD_SQ"], ElredorConditionOperatorType.Equal,
                                     stdSq);
            Query.AddCondition(condStdSQ);
            return Query;
        }

        private PlantClassObjTechClassTable QueryTechnicalClassObjClassRelations( double standardSequence )
        {
            // An empty record with only StdSq set acts as the filter, so every relation of that
            // standard matches.
            PlantClassObjTechClass Query = new PlantClassObjTechClass();
            // Aggregate and array columns are dropped from the result before the query runs; the
            // cast works because excludeAllAggregates returns the same object.
            Query = ( PlantClassObjTechClass )excludeAllAggregates( Query );
            Query.StdSq.SetValue( standardSequence );
            return technicalClassObjClassRelationManagement.QueryPlantClassObjTechClass( Query, Options );
        }

        private PlantClassObjTechClassTable QueryTechnicalClassObjClassRelations( double standardSequence, int maxRows, int skipRows )
        {
            PlantClassObjTechClass query = new PlantClassObjTechClass();
            // Paged variant: maxRows and skipRows become the query options, and no columns are
            // excluded.
            query.StdSq.SetValue( standardSequence );

            return technicalClassObjClassRelationManagement.QueryPlantClassObjTechClass( query,
                                                                                         new ElredorQueryOptions( maxRows, skipRows ) );
        }

        private PlantClassObjTechClassTable QueryTechnicalClassObjClassRelations( PlantClassObjTechClass plantTechnicalClassObjClassRelation )
        {
            // Runs a query record prepared by a builder with the driver's default Options.
            return technicalClassObjClassRelationManagement.QueryPlantClassObjTechClass( plantTechnicalClassObjClassRelation, Options );
        }
        
        /// <summary>
        /// Saves a technical class / object class relation.
        /// </summary>
        /// <param name="plantTechnicalClassObjClassRelation"></param>
        /// <returns></returns>
        private bool SaveTechnicalClassObjClassRelation( PlantClassObjTechClass plantTechnicalClassObjClassRelation )
        {
            try
            {
                // Passed by ref, so the service may replace the caller's record with the saved
                // one.
                technicalClassObjClassRelationManagement.SavePlantClassObjTechClass( ref plantTechnicalClassObjClassRelation );
            }
            catch(Exception err)
            {
                // Logs only the first line of the inner exception's message and returns false
                // instead of rethrowing.
                LogManager.Instance().LogWarning(LogFlow.Import, LogType.SingleBO, Translator.LoadString("AIBOType.TechnicalClassObjectClassRelation"),
                err.InnerException.Message.Split('\n')[0]);
                return false;
            }
            return true;
        }
        
        private PlantClassObjTechClass ExistTechnicalClassObjClassRelation(double standardSq, string className, string techClass)
        {
            // Returns null while the cache is unset, so AnalyzeImport treats every relation as new
            // if the cache query has not run.
            if(techClassObjClassRelationsInAnalyzeImport!=null)
            {
                foreach ( PlantClassObjTechClass row in techClassObjClassRelationsInAnalyzeImport.Rows)
                {
                    // Linear scan with exact double equality on StdSq and case-sensitive name
                    // comparison; the first match is returned.
                    if ( row.StdSq.GetValue( 0 ).Equals(standardSq) && row.ClassName.GetValue().Equals(className) && row.TechnicalClass.GetValue().Equals(techClass) )
                        return row;
                }
            }
            return null;
        }

        private PlantClass ExistPlantClass(double stdSq, string className)
        {
            // Linear scan of the class rows cached by QueryClassesForAnalyzeImport; null when no
            // row has the same standard and name.
            foreach (PlantClass row in classesNotExportedForImport.Rows)
            {
                if (row.StdSq.GetValue(0).Equals(stdSq) && row.ClassName.GetValue().Equals(className))
                    return row;
            }
            return null;
        }

        private PlantClassObjTechClass Analyze_ExistTechnicalClassObjectClassRelation
            (double standardSq, string technicalClassGUID, string ClassGUID, MigrationDriver migrationDriver,
                ref PlantClassObjTechClass plantTechClassDesignPartClassRelationQueryIn)
        {
            // The two new records only serve as placeholders; both are overwritten by the lookups
            // below.
            PlantTechnicalClass exTechn = new PlantTechnicalClass();
            PlantClass exPlant = new PlantClass();
            PlantClassObjTechClass plantClassAdoLev = new PlantClassObjTechClass();
            plantClassAdoLev.StdSq.SetValue(standardSq);

            // A GUID maps to a migration entry only when that entry is an array; element 2 holds
            // the resolved row. A value that resolves to nothing makes the fallback below use the
            // raw value.
            exTechn = (migrationDriver.InstanceObjects[technicalClassGUID] is System.Array) ?
                (migrationDriver.InstanceObjects[technicalClassGUID] as System.Array).
            GetValue(2) as PlantTechnicalClass : null;
            exPlant = (migrationDriver.InstanceObjects[ClassGUID] is System.Array) ?
                (migrationDriver.InstanceObjects[ClassGUID] as System.Array).
            GetValue(2) as PlantClass : null;
            // Either side falls back to its raw value. Example: class GUID resolved to "Pump" and
            // technical class value "TC1" unresolved give the pair Pump/TC1.
            if (exPlant == null)
                plantClassAdoLev.ClassName.SetValue(ClassGUID);
            else
                plantClassAdoLev.ClassName.SetValue(exPlant.ClassName.GetValue());
            if (exTechn == null)
                plantClassAdoLev.TechnicalClass.SetValue(technicalClassGUID);
            else
                plantClassAdoLev.TechnicalClass.SetValue(exTechn.TechnicalClass.GetValue());

            // The caller receives a clone as its Insert candidate, built whether or not a cached
            // relation matches.
            plantTechClassDesignPartClassRelationQueryIn = (PlantClassObjTechClass)plantClassAdoLev.Clone();

            // The cache is searched with the resolved or raw names; a null result makes
            // AnalyzeImport prepare a new relation.
            return ExistTechnicalClassObjClassRelation
                    (standardSq, plantClassAdoLev.ClassName.GetValue(), plantClassAdoLev.TechnicalClass.GetValue());
        }
        #endregion

        #region Public Accessors

        public PlantClassObjTechClassTable TechClassObjClassRelationsInAnalyzeImport
        {
            get
            {
                // Returns the analyze-stage cache, which is null until
                // QueryTechnicalClassObjClassRelations(double, Hashtable, Hashtable) has run.
                if ( techClassObjClassRelationsInAnalyzeImport != null )
                    return techClassObjClassRelationsInAnalyzeImport;
                else
                    return null;
            }
        }
        #endregion
        
    }
}
