/*
 * Moves plant class relations between the Elredor database and the business-object model, in both
 * directions. Serialize queries the relations of the current standard whose super or sub class is
 * among the exported classes. It turns each one into a business object whose class and
 * relation-type references are replaced by object GUIDs. Deserialize works through the imported
 * relation objects in chunks: it turns references back into class names, drops duplicates, hands
 * each chunk to the management service and maps the returned row states back to import states. For
 * analyze-import, QueryClassRelations(ArrayList) and QueryClassesForAnalyzeImport must fill the
 * two cached tables before AnalyzeImport runs per instance, because the lookups it relies on only
 * search those caches.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using Weltador.Elredor;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{   
   /// <summary>
   /// Besides the service interface, an instance holds two caches that live between calls, so each
   /// analyze-import lookup reflects whatever the most recent QueryClassRelations(ArrayList) and
   /// QueryClassesForAnalyzeImport calls on this same instance loaded.
   /// </summary>
   public class ClassRelationDriver: DriverBase
   {
      /// <summary>
      /// Created once in the constructor. Its class-relation management service is kept in the next
      /// field and used for every query, import and save this driver performs.
      /// </summary>
      private ServerInterface serverInterface;
      private IPlantClassRelationManagement classRelationManagement;
      /// <summary>
      /// Set by AnalyzeImport to either the matching cached relation or a fresh empty one. The
      /// early return paths leave it as a new empty row.
      /// </summary>
      private PlantClassRelation classRelation;

      #region Constructors

      /// <summary>
      /// Constructor for the class.
      /// </summary>
      internal ClassRelationDriver(ElredorConnection Connection): base(Connection)
      {
         // The service interface needs ActivityContext from the base class, which is available
         // here because the base constructor taking the connection has already run.
         this.serverInterface = new ServerInterface(this.ActivityContext);
         this.classRelationManagement = this.serverInterface.PlantClassRelationManagement;
      }

      #endregion
      #region	Serialization methods.

      /// <summary>
      /// Serializes the object.
      /// </summary>
      /// <param name="serializer">The serializer.</param>
      /// <param name="businessObjectManager">The business object manager.</param>
      internal void Serialize(DatabaseSerialization serializer, Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager)
      {
         // Gives the serializer a chance to stop the job before any query runs.
         // ExportBusinessObject then decides whether class relations are selected for export in
         // this job; when they are not, nothing is added to the manager.
         serializer.OnCheckingAbort();
         if(this.ExportBusinessObject((JobDriver)serializer.JobDriver, "ClassRelation") == false)
            return;

         serializer.OnSerializationProgress(AIBusinessObjectType.PlantClassRelation);
         // The schema entry for ClassRelation is the template for every new relation object
         // created below, while the progress event reports the PlantClassRelation type.
         AIBusinessObject boPlantClassRelation = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.ClassRelation];
         // The standard instance's Tag carries the PlantStandard row. Its StdSq scopes the
         // relation query to that single standard for both the super and the sub side.
         PlantStandard plantStandard = (PlantStandard)serializer.StandardInstance.Tag;
         BusinessObjectInstance[] instancesClass = businessObjectManager.BusinessObjects[AIBusinessObjectType.Class];
         string classValue = "";
         // Without any exported Class objects no query is made, so no relations are serialized at
         // all.
         if (instancesClass != null)
         {
            // Each Class object's Tag must hold its PlantClass, whose name feeds the query
            // conditions. A null result means no table came back, and nothing is added.
            PlantClassRelationTable classRelations = this.QueryClassRelations(plantStandard.StdSq.GetValue(0), instancesClass);
            if (classRelations != null)
            {               
               // InitializeDevidedQuery sets DevideQueryIn and MaxRows from the row count. The
               // nested loops below then walk the already fetched rows chunk by chunk.
               this.InitializeDevidedQuery(serializer, classRelations.Rows.Count);
               for(int i = 0; i < this.DevideQueryIn; i++)
               {
                  // Chunk i covers rows from MaxRows*i up to the smaller of the row count and
                  // MaxRows*(i+1). For example, 2,500 rows with MaxRows 1,000 and three chunks
                  // give the ranges 0–999, 1,000–1,999 and 2,000–2,499.
                  for(int classRelationIndex = this.MaxRows * i; classRelationIndex < (classRelations.Rows.Count < (this.MaxRows * (i + 1)) ? classRelations.Rows.Count : this.MaxRows * (i + 1)); classRelationIndex++)
                  {
                     PlantClassRelation classRelation = (PlantClassRelation)classRelations.Rows[classRelationIndex];
                     // A relation whose super or sub class is the wildcard "%" becomes no business
                     // object; it only produces a console message.
                     if(!classRelation.SuperClass.ToString().Equals("%") && !classRelation.SubClass.ToString().Equals("%"))
                     {
                        BusinessObjectInstance classRelationBO = new BusinessObjectInstance(boPlantClassRelation);
                        // FindGUIDForObject maps the class name to the GUID of the exported Class
                        // object. When it returns the not-exported warning text, detected by its
                        // start and end markers, the plain class name is stored instead, so the
                        // reference still holds a usable value.
                        classValue = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Class, "Class", classRelation.SubClass.GetValue(), null);

                        if(classValue.StartsWith("###Warning:") && classValue.EndsWith("not exported!###"))
                        {
                           classRelationBO.Properties["SubClass"].Value = classRelation.SubClass.GetValue();
                        }
                        else
                        {
                           classRelationBO.Properties["SubClass"].Value = classValue;
                        }

                        // The super class goes through the same GUID lookup and the same
                        // not-exported fallback to the plain class name as the sub class above.
                        classValue = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.Class, "Class", classRelation.SuperClass.GetValue(), null);

                        if(classValue.StartsWith("###Warning:") && classValue.EndsWith("not exported!###"))
                        {
                           classRelationBO.Properties["SuperClass"].Value = classRelation.SuperClass.GetValue();
                        }
                        else
                        {
                           classRelationBO.Properties["SuperClass"].Value = classValue;
                        }

                        // The relation type is resolved to the GUID of its ObjectRelationType
                        // object. There is no not-exported fallback here, so whatever text the
                        // lookup returns is stored as is.
                        classRelationBO.Properties["RelationType"].Value = businessObjectManager.FindGUIDForObject(AIBusinessObjectType.ObjectRelationType, "RelationType", classRelation.RelationTypeDb.GetValue(), null);
                        // Adding the instance to the manager makes it part of the exported object
                        // set that the serializer writes out.
                        businessObjectManager.BusinessObjects.Add(classRelationBO);
                     }
                     else
                     {
                        Console.WriteLine("##PlantClassRelation not created!##");
                     }
                  }                  
               }
            }
         }
      }
      #endregion

      #region	Deserialization methods.

      /// <summary>
      /// Deserializes the object.
      /// </summary>
      /// <param name="serializer">The serializer.</param>
      /// <param name="businessObjectManager">The business object manager.</param>
      /// <returns>True if deserialization succeeded, False if otherwise</returns>
      internal bool Deserialize(DatabaseSerialization serializer, Weltador.Application.PlantDesign.Instance.BusinessObjectManager businessObjectManager)
      {
         // Import runs only when ClassRelation is checked for IMPORT in the job. A false return,
         // like the one for a missing object list below, tells the caller that nothing was
         // imported.
         serializer.OnCheckingAbort();
         if(!this.BusinessObjectChecked((JobDriver)serializer.JobDriver, "ClassRelation", "IMPORT"))
            return false;
         
         // These objects come from the import file. Their SuperClass, SubClass and RelationType
         // properties hold the keys of other imported objects, or plain names for classes that
         // were not exported.
         BusinessObjectInstance[] businessObjects = businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassRelation];
         if(businessObjects == null)
            return false;
         serializer.OnSerializationProgress(AIBusinessObjectType.PlantClassRelation);
         serializer.OnSubSerializationStart(businessObjects.Length);
         BusinessObjectInstance businessObject = null;
         BusinessObjectInstance superClassBO = null;
         BusinessObjectInstance subClassBO = null;
         BusinessObjectInstance relationTypeBO = null;

         BusinessObjectInstance standardInstance = serializer.StandardInstance;
         PlantStandard plantStandard = (PlantStandard)standardInstance.Tag;

         PlantClassRelation plantClassRelation = new PlantClassRelation();

         string superClassGUID; 
         string subClassGUID;

         PlantClassRelationTable plantClassRelationTable = null;

         // Maps a composite key (super and sub standard numbers, super class, sub class and
         // relation type joined with "-") to the object's index in businessObjects. It finds
         // duplicates and later maps the returned rows back to their objects. It is cleared per
         // chunk, so duplicates are only detected within one chunk.
         Hashtable plantClassRelationHash = new Hashtable();

         // Initialize devided query
         this.InitializeDevidedQuery(serializer, businessObjects.Length);

         for(int i = 0; i < this.DevideQueryIn; i++)
         {
            serializer.OnSubSerializationProgress(AIBusinessObjectType.PlantClassRelation);

            // Holds one display key per queued row, in the same order as the rows added to
            // plantClassRelationTable. The service log refers to rows by this position.
            ArrayList plantClassRelations = new ArrayList();
            plantClassRelationHash.Clear();
            plantClassRelationTable = new PlantClassRelationTable();

            // The last chunk ends at businessObjects.Length, so any remainder is included. For
            // example, 2,500 objects with MaxRows 1,000 and three chunks give 0–999, 1,000–1,999
            // and 2,000–2,499.
            int maxIndex = serializer.MaxRows * (i + 1);
            if(i.Equals(this.DevideQueryIn - 1))
            {
               maxIndex = businessObjects.Length;
            }

            for(int index = serializer.MaxRows * i; index < maxIndex; index++)
            {
               businessObject = businessObjects[index];
               // Indexing the manager by the stored key yields the referenced imported object.
               // Null means the reference is not an object in the file, which the checks below
               // handle.
               superClassBO = businessObjectManager.BusinessObjects[businessObject.Properties["SuperClass"].ToString()];
               subClassBO = businessObjectManager.BusinessObjects[businessObject.Properties["SubClass"].ToString()];
               relationTypeBO = businessObjectManager.BusinessObjects[businessObject.Properties["RelationType"].ToString()];
               // Without a resolvable relation type the relation cannot be built, so it is marked
               // Omitted and left out of the chunk.
               if(relationTypeBO != null)
               {
                  // A class reference that does not resolve keeps its raw property value, such as
                  // a class name written at export for a class that was not exported. A resolved
                  // reference is replaced by the Class property of the referenced object.
                  if(superClassBO == null || subClassBO == null)
                  {
                     superClassGUID = businessObject.Properties["SuperClass"].ToString();
                     subClassGUID = businessObject.Properties["SubClass"].ToString();

                     if(superClassBO != null)
                     {
                        superClassGUID = superClassBO.Properties["Class"].ToString();
                     }

                     if(subClassBO != null)
                     {
                        subClassGUID = subClassBO.Properties["Class"].ToString();
                     }
                  }
                  else
                  {
                     superClassGUID = superClassBO.Properties["Class"].ToString();
                     subClassGUID = subClassBO.Properties["Class"].ToString();
                  }

                  // ExistClassRelation does no database lookup. It only builds an unsaved row from
                  // these values, putting the relation type name into RelationTypeDb, and it never
                  // returns null.
                  plantClassRelation = this.ExistClassRelation(plantStandard.StdSq.GetValue(0), superClassGUID, subClassGUID, relationTypeBO.Properties["RelationType"].ToString());

                  // Check if classRelation is already added
                  if(!plantClassRelationHash.Contains(plantClassRelation.SuperStdSq.ToString() + "-" +
                                                      plantClassRelation.SubStdSq.ToString() + "-" +
                                                      plantClassRelation.SuperClass.ToString() + "-" +
                                                      plantClassRelation.SubClass.ToString() + "-" +
                                                      plantClassRelation.RelationTypeDb.ToString()))
                  {
                     plantClassRelationTable.Add(plantClassRelation);

                     // The display key joins the same five fields, plus the relation type's
                     // SuperDescription (empty when null), with the separator AIIMIMPKEYSEP. It is
                     // passed to GetDisplayKeyValue when a log entry refers to this row.
                     plantClassRelations.Add(plantClassRelation.SuperStdSq.ToString() +
                                                      "AIIMIMPKEYSEP" +
                                                      plantClassRelation.SubStdSq.ToString() +
                                                      "AIIMIMPKEYSEP" +
                                                      plantClassRelation.SuperClass.ToString() +
                                                      "AIIMIMPKEYSEP" +
                                                      plantClassRelation.SubClass.ToString() +
                                                      "AIIMIMPKEYSEP" +
                                                      plantClassRelation.RelationTypeDb.ToString() +
                                                      "AIIMIMPKEYSEP" +
                                                      ((relationTypeBO.Properties["SuperDescription"].Value != null) ? relationTypeBO.Properties["SuperDescription"].ToString() : ""));

                     // The stored value is the index into businessObjects. After import it finds
                     // the object whose import state must be updated.
                     plantClassRelationHash.Add(plantClassRelation.SuperStdSq.ToString() + "-" +
                                                plantClassRelation.SubStdSq.ToString() + "-" +
                                                plantClassRelation.SuperClass.ToString() + "-" +
                                                plantClassRelation.SubClass.ToString() + "-" +
                                                plantClassRelation.RelationTypeDb.ToString(), index);
                  }
                  else
                  {
                     LogManager.Instance().LogWarning(LogFlow.Import, LogType.PlantClassRelation,
                                this.Translator.LoadString("TEXT_ERROR_ALREADY_ADDED",
                                     new string[] {this.Translator.LoadString("BusinessObjectType.ClassRelation"),
                                                    plantClassRelation.SuperClass.ToString() + 
                                                    "-" +
                                                    plantClassRelation.SubClass.ToString() + 
                                                    "-" +
                                                    plantClassRelation.RelationType.ToString()}));

                      businessObject.ImportState = AIBusinessObjectImportState.Omitted;
                  }
               }
               else
               {
                  businessObject.ImportState = AIBusinessObjectImportState.Omitted;
               }
            }

            PlantClassRelationTable plantClassRelations2 = null;
            LogTable log = new LogTable();
            
            try
            {                
               // The service imports the whole chunk and may replace the table and fill the log
               // through the ref parameters. Any exception is logged and ends the import with
               // false, so later chunks are not processed.
               this.classRelationManagement.ImportPlantClassRelations(ref plantClassRelationTable, ref log);
            }
            catch(Exception exception)
            {
               LogManager.Instance().LogError(LogFlow.Import, Weltador.Application.PlantDesign.CommonControls.Log.LogType.PlantClassRelation, exception);
               return false;
            }
          
            plantClassRelations2 = plantClassRelationTable;

            // Each log entry with a non-empty message becomes an error. Its LogID is parsed as an
            // index into plantClassRelations to name the affected relation; for example, LogID "3"
            // refers to the fourth queued row.
            foreach(Weltador.Application.PlantDesignManagement.Log theLog in log)
            {
               if(!theLog.Message.GetValue().Equals(""))
               {
                  LogManager.Instance().LogError(LogFlow.Import, Weltador.Application.PlantDesign.CommonControls.Log.LogType.PlantClassRelation,
                                this.Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN",
                                new string[] { this.Translator.LoadString("AIBOType.ClassRelation"),
                                                this.GetDisplayKeyValue(AIBusinessObjectType.PlantClassRelation,
                                                plantClassRelations[int.Parse(theLog.LogID.GetValue())].ToString())
                                            }), 
                                new Exception(theLog.Message.GetValue()));
               }
            }

            if(plantClassRelations2 != null)
            {
               // This is the same array the chunk loop reads from, so the indexes stored in the
               // hashtable address the same objects.
               BusinessObjectInstance[] plantClasses2 = businessObjectManager.BusinessObjects[AIBusinessObjectType.ClassRelation];
               for(int count = 0; count < plantClassRelations2.Count; count++)
               {
                  PlantClassRelation r2 = (PlantClassRelation)plantClassRelations2[count];
                  int classIndex;
                  try
                  {
                     // The key is built with the char '-', which concatenates to the same text as
                     // the string "-" used when adding, so lookups match. A missing key yields
                     // null, and unboxing null to int throws; the catch below turns this into a
                     // logged error and skips the row.
                     classIndex = (int)plantClassRelationHash[r2.SuperStdSq.ToString() + "-" +
                                                              r2.SubStdSq.ToString() + '-' +
                                                              r2.SuperClass.ToString() + '-' +
                                                              r2.SubClass.ToString() + '-' +
                                                              r2.RelationTypeDb.ToString()];
                  }
                  catch(Exception)
                  {
                     LogManager.Instance().LogError(LogFlow.Import, Weltador.Application.PlantDesign.CommonControls.Log.LogType.PlantClassRelation,
                                this.Translator.LoadString("TEXT_ERROR_BO_IMPORT",
                                    new string[] {this.Translator.LoadString("BusinessObjectType.ClassRelation"), 
                                                    r2.SuperClass.ToString() + 
                                                    "-" +
                                                    r2.SubClass.ToString() + 
                                                    "-" +
                                                    r2.RelationTypeDb.ToString()}), 
                                new Exception(
                                    this.Translator.LoadString("TEXT_ERROR_IMPORT_MISSING_VAL",
                                    new string[] {this.Translator.LoadString("BusinessObjectType.ClassRelation")})));
                     continue;
                  }
                  BusinessObjectInstance classInstance = plantClasses2[classIndex];
                  // Rows reported as Added become Created, and the row is kept in Tag. Unchanged
                  // rows become Omitted. Any other row state leaves the object's import state as
                  // it was.
                  if(r2.RowState.Equals(ElredorDataRowState.Added))
                  {
                     classInstance.ImportState = AIBusinessObjectImportState.Created;
                     classInstance.Tag = r2;
                  }
                  else if(r2.RowState.Equals(ElredorDataRowState.Unchanged))
                  {
                     classInstance.ImportState = AIBusinessObjectImportState.Omitted;
                  }
               }
            }
            // Closes the progress for this chunk. True is returned only after every chunk has
            // passed through the service without an exception.
            serializer.OnSubSerializationFinnish();
         }
         return true;
      }

      /// <summary>
      /// Gets the super and sub class value.
      /// </summary>
      /// <param name="currentInstance">The current instance.</param>
      /// <param name="superInstance">The super instance.</param>
      /// <param name="subInstance">The sub instance.</param>
      /// <param name="superClassValue">The super class value.</param>
      /// <param name="subClassValue">The sub class value.</param>
      private void GetSuperAndSubClassValue(BusinessObjectInstance currentInstance, BusinessObjectInstance superInstance, BusinessObjectInstance subInstance, ref string superClassValue, ref string subClassValue)
      {
         // Same resolution rule as in Deserialize: an unresolved reference keeps the raw property
         // value, and a resolved one uses the Class property of the referenced object. Both
         // results come back through the ref parameters.
         if(superInstance == null || subInstance == null)
         {
            superClassValue = currentInstance.Properties["SuperClass"].ToString();
            subClassValue = currentInstance.Properties["SubClass"].ToString();

            if(superInstance != null)
            {
               superClassValue = superInstance.Properties["Class"].ToString();
            }

            if(subInstance != null)
            {
               subClassValue = subInstance.Properties["Class"].ToString();
            }               
         }
         else
         {
            superClassValue = superInstance.Properties["Class"].ToString();
            subClassValue = subInstance.Properties["Class"].ToString();
         }         
      }
      #endregion

      #region	AnalyzeImport methods.

      /// <summary>
      /// Analyze the import of an instance.
      /// </summary>
      /// <param name="paramValues">The parameter values.</param>
      /// <param name="migrationDriver">The migration driver.</param>
      /// <param name="plantStandard">The plant standard.</param>
      public void AnalyzeImport(JobDriver jobDriver, Hashtable paramValues, MigrationDriver migrationDriver, PlantStandard plantStandard)
      {
         // The empty relation is set as BusinessObject before any check. Later reassignments of
         // classRelation do not change what BusinessObject refers to.
         classRelation = new PlantClassRelation();
         PlantClassRelation plantClassRelationIn = null;

         this.BusinessObject = classRelation;
         // This identifier is built from the raw values before they are rewritten. It is computed
         // again later, once the instance table holds names instead of GUIDs.
         this.Identifier = this.GetIdentifier(paramValues);

         // Check mandatory values
         if(this.CheckMandatoryValues(paramValues))
         {
            string superClassGUID, subClassGUID, relationType;
            // These copies keep the original values for messages and lookups, because the instance
            // table entries are overwritten with names and aliases below.
            superClassGUID = ((Hashtable)paramValues["Instance"])["SuperClass"].ToString();
            subClassGUID = ((Hashtable)paramValues["Instance"])["SubClass"].ToString();
            relationType = ((Hashtable)paramValues["Instance"])["RelationType"].ToString();

            PlantClass superPlantClass = null;
            PlantClass subPlantClass = null;

            if(plantStandard != null)
            {
               double standardSq = plantStandard.StdSq.GetValue(0);

               // RelationType is transfered as a pointer and an alias will also be included
               if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.ObjectRelationType, relationType, false))
               {
                  string relTypeAlias;
                  relTypeAlias = ((XmlNode)((Array)migrationDriver.InstanceObjects[relationType]).GetValue(1)).ChildNodes[0].InnerText;
                  ((Hashtable)paramValues["Instance"])["RelationType"] = relTypeAlias;

                  // A class found among the migration objects is replaced by the ClassName of the
                  // PlantClass at array slot 2, so that cached database rows can be matched by
                  // name.
                  if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, superClassGUID, true))
                  {
                     superPlantClass = (PlantClass)((Array)migrationDriver.InstanceObjects[superClassGUID]).GetValue(2);
                     ((Hashtable)paramValues["Instance"])["SuperClass"] = superPlantClass.ClassName.GetValue();
                  }

                  if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, subClassGUID, true))
                  {
                     subPlantClass = (PlantClass)((Array)migrationDriver.InstanceObjects[subClassGUID]).GetValue(2);
                     ((Hashtable)paramValues["Instance"])["SubClass"] = subPlantClass.ClassName.GetValue();
                  }

                  // When both classes are in the import, both names are already known and the
                  // cache is searched directly. Otherwise Analyze_ExistPlantClassRelation resolves
                  // the missing side against classes loaded from the database.
                  if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, superClassGUID, true) &&
                     this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, subClassGUID, true))
                  {
                     jobDriver = jobDriver;
                     classRelation = this.ExistPlantClassRelation(standardSq, superPlantClass.ClassName.GetValue(), subPlantClass.ClassName.GetValue(), relTypeAlias);
                  }
                  else
                  {
                     try
                     {
                        // Any exception ends the analysis of this instance. Invalid class names
                        // and unresolved GUIDs become warnings; any other exception returns
                        // without a message.
                        classRelation = this.Analyze_ExistPlantClassRelation(standardSq, superClassGUID, subClassGUID, relTypeAlias, migrationDriver, ref superPlantClass, ref subPlantClass, ref plantClassRelationIn);
                     }
                     catch(InvalidPlantClassException exception)
                     {
                        this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), exception.ExceptionMessage);
                        return;
                     }
                     catch(InvalidGUIDException exception)
                     {
                        this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), exception.ExceptionMessage + " " + this.Translator.LoadString("TEXT_AI_INVALID_REF", new string[] { exception.BusinessObjectType.ToString() }));
                        return;
                     }
                     catch(Exception)
                     {
                        return;
                     }

                     // Null means no matching relation is in the cached query results, so the
                     // relation is reported as new. On a normal return both class outputs are set,
                     // so their names are available for the message.
                     if(classRelation == null)
                     {
                        classRelation = new PlantClassRelation();

                        this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), Translator.LoadString("TEXT_AI_NEW_CLASSREL_IMPORTED", new string[] { this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), superPlantClass.ClassName.GetValue(), subPlantClass.ClassName.GetValue() }));
                        return;
                     }
                     else
                     {
                        // A match is passed to AnalyseInstanceProperties together with the
                        // rewritten instance values, after the identifier has been rebuilt from
                        // those values.
                        this.Identifier = this.GetIdentifier(paramValues);
                        this.AnalyseInstanceProperties(classRelation, paramValues, migrationDriver, AIBusinessObjectType.PlantClassRelation);
                        return;
                     }
                  }

                  // Same outcome handling as in the branch above, for the case where both classes
                  // came from the import.
                  if(classRelation == null)
                  {
                     classRelation = new PlantClassRelation();
                     this.OnAnalyzeImportStateMessage(AnalyzeMessageState.New, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), Translator.LoadString("TEXT_AI_NEW_CLASSREL_IMPORTED", new string[] { this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), superPlantClass.ClassName.GetValue(), subPlantClass.ClassName.GetValue() }));
                     return;
                  }
                  else
                  {
                     this.Identifier = this.GetIdentifier(paramValues);
                     this.AnalyseInstanceProperties(classRelation, paramValues, migrationDriver, AIBusinessObjectType.PlantClassRelation);
                     return;
                  }
               }
               else
               {
                  this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), this.Translator.LoadString("TEXT_AI_CLASSREL_WILLNOTIMPORT", new string[] { superClassGUID, subClassGUID }));
                  return;
               }
            }
            else
            {
               // Without a target standard no lookup can be scoped. Two warnings are issued: one
               // for the invalid references and one saying the relation will not be imported.
               this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), Translator.LoadString("TEXT_INVALID_BO_REF_CLASSREL", new string[] { this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), superClassGUID, subClassGUID }));
               this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, this.Translator.GetTermValue("AIBOType." + AIBusinessObjectType.PlantClassRelation.ToString()), this.Translator.LoadString("TEXT_AI_CLASSREL_WILLNOTIMPORT", new string[] { superClassGUID, subClassGUID }));
               return;
            }
         }
      }
      #endregion

      /// <summary>
      /// Fills classRelationsInAnalyzeImport with the database rows that match the import's
      /// relations. Each instance table is cloned, its references are rewritten to alias and class
      /// names as in AnalyzeImport, and the list is queried in chunks of GetMaxRows entries.
      /// </summary>
      public void QueryClassRelations(double stdSQ, ArrayList classRelations, MigrationDriver migrationDriver)
      {
         ArrayList classRelationsList = new ArrayList();
         this.classRelationsInAnalyzeImport = new PlantClassRelationTable();
         int maxRows = int.Parse(this.GetMaxRows());
         this.BusinessObject = new PlantClassRelation();
         for(int i = 0; i < classRelations.Count; i++)
         {
            Hashtable rel = ((Hashtable)((Hashtable)classRelations[i])["Instance"]);
            // Hashtable.Clone is shallow, but the entries replaced below are top-level, so the
            // caller's instance table stays unchanged for AnalyzeImport to rewrite itself.
            Hashtable r = (Hashtable)rel.Clone();
            
            string superClassGUID = r["SuperClass"].ToString();
            string subClassGUID = r["SubClass"].ToString();
            string relationType = r["RelationType"].ToString();

            string classAlias;

            // Get real value if aliases are not used
            if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.ObjectRelationType, relationType, false))
            {
               classAlias = ((XmlNode)((Array)migrationDriver.InstanceObjects[relationType]).GetValue(1)).ChildNodes[0].InnerText;
               r["RelationType"] = classAlias;
            }

            PlantClass superPlantClass = null;
            PlantClass subPlantClass = null;

            if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, superClassGUID, true))
            {
               superPlantClass = (PlantClass)((Array)migrationDriver.InstanceObjects[superClassGUID]).GetValue(2);
               r["SuperClass"] = superPlantClass.ClassName.GetValue();
            }
            if(this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, subClassGUID, true))
            {
               subPlantClass = (PlantClass)((Array)migrationDriver.InstanceObjects[subClassGUID]).GetValue(2);
               r["SubClass"] = subPlantClass.ClassName.GetValue();
            }

            classRelationsList.Add(r);
         }

         // The chunk count is the ceiling of the relation count over maxRows. For example, 2,500
         // relations with maxRows 1,000 give three queries with skipRows 0, 1,000 and 2,000. These
         // values are offsets into classRelationsList, not database row offsets.
         double result = Math.Ceiling((double)classRelations.Count / (double)maxRows);
         for(int i = 0; i < (int)result; i++)
         {
            PlantClassRelationTable mg = this.QueryClassRelations(stdSQ, classRelationsList, maxRows, (maxRows * i));
            for(int j = 0; j < mg.Rows.Count; j++)
            {
               PlantClassRelation classRelation = (PlantClassRelation)mg.Rows[j];

               this.classRelationsInAnalyzeImport.Add(classRelation);
            }
         }
      }

      
      /// <summary>
      /// Now Classes may be missing in the database, and thus the classes for classrelations should be checked to see if they exist.
      /// This method figures out which classes are missing and if these are added within the analyze the classrelations can be checked.
      /// </summary>
      /// <param name="stdSQ"></param>
      /// <param name="classRels"></param>
      /// <param name="migrationDriver"></param>
      public void QueryClassesForAnalyzeImport(
         double stdSQ,
         ArrayList classRels,
         MigrationDriver migrationDriver)
      {
         // Gathers each distinct super or sub class value that is not among the imported Class
         // objects, then loads those classes of the standard from the database into
         // classesNotExportedForImport, which ExistPlantClass searches.
         this.classesNotExportedForImport = new PlantClassTable();
         StringCollection classesToAnalyzeFor = new StringCollection();
         int maxRows = int.Parse(this.GetMaxRows());
         for (int i = 0; i < classRels.Count; i++)
         {
            string superClass = ((Hashtable)((Hashtable)classRels[i])["Instance"])["SuperClass"].ToString();
            if (!this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, superClass, true))
            {
               if (!classesToAnalyzeFor.Contains(superClass))
               {
                  classesToAnalyzeFor.Add(superClass);               
               }
            }
            string subClass = ((Hashtable)((Hashtable)classRels[i])["Instance"])["SubClass"].ToString();
            if (!this.CheckObjectRefernceExists(migrationDriver, AIBusinessObjectType.Class, subClass, true))
            {
               if (!classesToAnalyzeFor.Contains(subClass))
               {
                  classesToAnalyzeFor.Add(subClass);               
               }
            }
         }

         if (classesToAnalyzeFor.Count > 0)
         {
            // Uses the same ceiling split into chunks of maxRows names. When every class is in the
            // import, no query runs and the cache stays empty rather than null.
            double result = Math.Ceiling((double)classesToAnalyzeFor.Count / (double)maxRows);
            for (int i = 0; i < (int)result; i++)
            {
                  PlantClassTable plantClasses = migrationDriver.ClassDriver.QueryPlantClasses(stdSQ, classesToAnalyzeFor, maxRows, (maxRows * i));
                  for (int j = 0; j < plantClasses.Rows.Count; j++)
                  {
                     PlantClass plantClass = (PlantClass)plantClasses.Rows[j];

                        this.classesNotExportedForImport.Add(plantClass);
                  }
            }
         }        
      }

      #region	Utility methods.

      /// <summary>
      /// Excludes all aggregates.
      /// </summary>
      /// <param name="view">The typed view.</param>
      /// <returns>The updated view.</returns>
      private ElredorLUEntityView excludeAllAggregates(ElredorLUEntityView view)
      {
         // Every Number or Date column is excluded from the query result, so only the remaining
         // columns are fetched. The same view object is returned, and the caller casts it back to
         // its typed row.
         foreach(ElredorDataColumn column in view.Columns)
         {
            if(column.Type.Equals(ElredorAttributeType.Number) || column.Type.Equals(ElredorAttributeType.Date))
            {
               view[column.Name].ExcludeQueryResult();
            }
         }
         return view;
      }

      /// <summary>
      /// Exists the plant class relation.
      /// </summary>
      /// <param name="standardSq">The standard sq.</param>
      /// <param name="superClassGUID">The super class GUID.</param>
      /// <param name="subClassGUID">The sub class GUID.</param>
      /// <param name="relationType">Type of the relation.</param>
      /// <param name="migrationDriver">The migration driver.</param>
      /// <param name="superPlantClass">The super plant class.</param>
      /// <param name="subPlantClass">The sub plant class.</param>
      /// <param name="plantClassRelationIn">The plant class relation in.</param>
      /// <returns>The updated plant class relation.</returns>
      private PlantClassRelation Analyze_ExistPlantClassRelation(double standardSq, string superClassGUID, string subClassGUID, string relationType, 
                                                         MigrationDriver migrationDriver, ref PlantClass superPlantClass, ref PlantClass subPlantClass, ref PlantClassRelation plantClassRelationIn)
      {
         ClassDriver classDriver = new ClassDriver(this.ElredorConnection);
         PlantClass superPlantClassRow = new PlantClass();
         PlantClass subPlantClassRow = new PlantClass();
         PlantClassRelation plantClassRelationRow = new PlantClassRelation();

         // Obtain the existing plantClass or obtain a new one to work with
         superPlantClassRow = (migrationDriver.InstanceObjects[superClassGUID] is System.Array ? ((Array)migrationDriver.InstanceObjects[superClassGUID]).GetValue(2) : null) as PlantClass;
         subPlantClassRow = (migrationDriver.InstanceObjects[subClassGUID] is System.Array ? ((Array)migrationDriver.InstanceObjects[subClassGUID]).GetValue(2) : null) as PlantClass;
         plantClassRelationRow.SuperStdSq.SetValue(standardSq);
         plantClassRelationRow.SubStdSq.SetValue(standardSq);
         plantClassRelationRow.RelationType.SetValue(relationType);

         if(superPlantClassRow == null)
         {
            // The ref output first receives a new row with the raw value as ClassName, so it
            // carries that value even if the lookup below fails and throws.
            PlantClass superPlantClassRow2 = new PlantClass();
            superPlantClassRow2.StdSq.SetValue(standardSq);
            superPlantClassRow2.ClassName.SetValue(superClassGUID);
            superPlantClass = (PlantClass)superPlantClassRow2.Clone();
            // Name for superClass is not an alias since a new instance will be imported.
            superPlantClassRow = this.ExistPlantClass(standardSq, superClassGUID);

            if(superPlantClassRow == null)
            {
               // When no class matches, a value without five dash-separated groups (the usual GUID
               // text form, e.g. 8-4-4-4-12) is reported as an invalid class name. Any other value
               // is reported as an unresolved GUID.
               if(superClassGUID.Split(new char[] {'-'}).Length != 5)
                  throw new InvalidPlantClassException(superClassGUID, standardSq.ToString());
               throw new InvalidGUIDException(superClassGUID, superPlantClassRow2.GetType().Name);
            }

            // The value matched a database class by name, so the relation stores it directly as
            // the super class name.
            plantClassRelationRow.SuperClass.SetValue(superClassGUID);
         }
         else
         {
            // For an imported class the relation uses the imported row's ClassName, the same name
            // that QueryClassRelations(ArrayList) used when it filled the cache.
            superPlantClass = (PlantClass)superPlantClassRow.Clone();
            // Name for superClass is an alias since the instance already exists in the database.
            plantClassRelationRow.SuperClass.SetValue(superPlantClassRow.ClassName.GetValue());
         }

         if(subPlantClassRow == null)
         {
            PlantClass subPlantClassRow2 = new PlantClass();
            subPlantClassRow2.StdSq.SetValue(standardSq);
            subPlantClassRow2.ClassName.SetValue(subClassGUID);
            subPlantClass = (PlantClass)subPlantClassRow2.Clone();
            // Name for subClass is not an alias since a new instance will be imported.
            subPlantClassRow = this.ExistPlantClass(standardSq, subClassGUID);

            if(subPlantClassRow == null)
            {
               if(subClassGUID.Split(new char[] {'-'}).Length != 5)
                  throw new InvalidPlantClassException(subClassGUID, standardSq.ToString());
               throw new InvalidGUIDException(subClassGUID, subPlantClassRow2.GetType().Name);
            }

            plantClassRelationRow.SubClass.SetValue(subClassGUID);
         }
         else
         {
            subPlantClass = (PlantClass)subPlantClassRow.Clone();
            // Name for subClass is an alias since the instance already exists in the database.
            plantClassRelationRow.SubClass.SetValue(subPlantClassRow.ClassName.GetValue());
         }

         // The caller gets a copy of the built relation through the ref parameter. The search
         // below uses the relation's own fields, with both standard numbers equal to standardSq.
         plantClassRelationIn = (PlantClassRelation)plantClassRelationRow.Clone();

         // Returns the cached row matching the standard, both class names and the relation type,
         // or null when none matches.
         return this.ExistPlantClassRelation(plantClassRelationRow.SuperStdSq.GetValue(0), plantClassRelationRow.SuperClass.GetValue(), plantClassRelationRow.SubClass.GetValue(), plantClassRelationRow.RelationType.GetValue());
      }  

      /// <summary>
      /// Gets the identifier.
      /// </summary>
      /// <param name="paramValues">The parameter values.</param>
      /// <returns>The identifier value.</returns>
      private string GetIdentifier(Hashtable paramValues)
      {
         // Builds the text that identifies the instance in messages: the GUID in brackets when
         // both class values are missing, otherwise a translated text with whichever class values
         // exist, prefixed by a space.
         object superClass = ((Hashtable)paramValues["Instance"])["SuperClass"];
         object subClass = ((Hashtable)paramValues["Instance"])["SubClass"];

         if((superClass == null) && (subClass == null))
         {
            return "[" + ((Hashtable)paramValues["Instance"])["GUID"].ToString() + "]";
         }
         else if((superClass == null))
         {
            return " " + this.Translator.LoadString("TEXT_GETID_CLASSREL_SUB", new string[] {subClass.ToString()});
         }
         else if((subClass == null))
         {
            return " " + this.Translator.LoadString("TEXT_GETID_CLASSREL_SUPER", new string[] {superClass.ToString()});
         }
         else
         {
            return " " + this.Translator.LoadString("TEXT_GETID_CLASSREL", new string[] {superClass.ToString(), subClass.ToString()});
         }         
      }

      /// <summary>
      /// Prepairs the new class relation.
      /// </summary>
      /// <param name="standardSq">The standard sq.</param>
      /// <param name="superClass">The super class.</param>
      /// <param name="subClass">The sub class.</param>
      /// <param name="relType">Type of the rel.</param>
      /// <returns>The new plant class relation.</returns>
      private PlantClassRelation PrepairNewClassRelation(double standardSq, string superClass, string subClass, string relType)
      {
         // Sets both standard numbers to one value, so both ends lie in the same standard. Unlike
         // ExistClassRelation, it fills RelationType rather than RelationTypeDb.
         PlantClassRelation classRelation = new PlantClassRelation();
         classRelation.SuperStdSq.SetValue(standardSq);
         classRelation.SubStdSq.SetValue(standardSq);
         classRelation.SuperClass.SetValue(superClass);
         classRelation.SubClass.SetValue(subClass);
         classRelation.RelationType.SetValue(relType);
         return classRelation;
      }
      #endregion


      #region CRUD operations.
      
      /// <summary>
      /// Count the number of class relations.
      /// </summary>
      /// <returns>The number of class relations.</returns>
      internal long Count()
      {
         return this.CountExecute("PLANT_CLASS_RELATION", null);
      }

      /// <summary>
      /// Count the number of class relations.
      /// </summary>
      /// <returns>The number of class relations.</returns>
      internal long Count(string condition)
      {
         return this.CountExecute("PLANT_CLASS_RELATION", condition);
      }

      /// <summary>
      /// Construct the condition used to query all classrelation data for the main query
      /// </summary>
      /// <p>
      /// classTable ElredorDataTable containing list of class GUIDs used in the main query
      /// </p>
      /// <returns>
      /// Returns the rowcount of the built table
      /// </returns>
      internal int ConstructCondition(double stdSQ, ElredorDataTable classTable)
      {
         // older counts full groups of MAXROWSINCONDITION class values. It stays 0 when the list
         // fits into one IN condition, including a list of exactly that length.
         int older = 0;
         ArrayList classes = new ArrayList();
         PlantClassRelation plantClassRelation = new PlantClassRelation();
         plantClassRelation.SuperStdSq.SetValue(stdSQ);
         plantClassRelation.SubStdSq.SetValue(stdSQ);
         for(int i = 0; i < classTable.Rows.Count; i++)
         {
            ElredorDataColumn Column = classTable.Rows[i].Columns["CLASS"];
            string classValue = Column.GetValue(classTable.Rows[i]).ToString();
            // The wildcard "*" is not a class value, so it is left out of the condition.
            if(!classValue.Equals("*"))
               classes.Add(classValue);
         }
         ArrayList finalCondition = new ArrayList();
         ArrayList val = new ArrayList();
         int start = 0;
         // Long lists are split because each IN condition takes at most MAXROWSINCONDITION values.
         // With a limit of 1,000 and 2,500 classes there are two full groups and a remainder of
         // 500, giving six conditions: one SUPER_CLASS and one SUB_CLASS condition per group.
         if((classes.Count != 0) && (classes.Count > AIConstants.MAXROWSINCONDITION))
         {
            older = classes.Count / AIConstants.MAXROWSINCONDITION;
            for(int i = 1; i <= older; i++)
            {
               val = classes.GetRange(start, AIConstants.MAXROWSINCONDITION);
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUPER_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUB_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
               start = start + AIConstants.MAXROWSINCONDITION;
            }
            if((older * AIConstants.MAXROWSINCONDITION) < (classes.Count))
            {
               val = classes.GetRange(start, (classes.Count - (older * AIConstants.MAXROWSINCONDITION)));
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUPER_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUB_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
            }
         }
         // A relation matches when either its super class or its sub class is in the list. The
         // return value is the number of rows returned.
         if((classes.Count != 0))
         {
            int i = 0;
            if(older != 0)
            {
               // The first condition is added plainly and every later one is joined with Or, so a
               // row matches when its super or sub class is in any group.
               foreach(ElredorSimpleCondition condition in finalCondition)
               {
                  if(i == 0)
                  {
                     plantClassRelation.AddCondition(condition);
                     i = 1;
                  }
                  else
                     plantClassRelation.AddCondition(condition, ElredorConditionCategoryType.Or);
               }
            }
            else
            {
               ElredorSimpleCondition complexCondition1 = new ElredorSimpleCondition(plantClassRelation.Columns["SUPER_CLASS"], ElredorConditionOperatorType.ValueIn, classes.ToArray(typeof(string)));
               ElredorSimpleCondition complexCondition2 = new ElredorSimpleCondition(plantClassRelation.Columns["SUB_CLASS"], ElredorConditionOperatorType.ValueIn, classes.ToArray(typeof(string)));
               plantClassRelation.AddCondition(complexCondition1);
               plantClassRelation.AddCondition(complexCondition2, ElredorConditionCategoryType.Or);
            }
            // The query runs only to count matches. The conditions stay on a local row object and
            // are discarded afterwards.
            return QueryPlantClassRelations(plantClassRelation).Count;
         }
         return 0;
      }

      /// <summary>
      /// Constructs the condition.
      /// </summary>
      /// <param name="rel">The rel.</param>
      /// <param name="condition">The condition.</param>
      /// <param name="classTable">The class table.</param>
      /// <returns>The condition.</returns>
      internal string ConstructSuperSubCondition(string rel, string condition, ElredorDataTable classTable)
      {
         // Appends to the existing condition, after " or ", a parenthesized OR chain of rel =
         // 'value' tests, one per table row, with single quotes doubled. For example, SUPER_CLASS,
         // an empty condition and classes A and B give "( SUPER_CLASS = 'A' or SUPER_CLASS =
         // 'B')". A null table leaves the condition unchanged; an empty table appends "()".
         if(classTable != null)
         {
            if(!condition.Equals(""))
            {
               condition = condition + " or (";
            }
            else
            {
               condition = condition + "(";
            }
            for(int i = 0; i < classTable.Rows.Count; i++)
            {
               ElredorDataColumn Column = classTable.Rows[i].Columns["CLASS"];
               string classValue = Column.GetValue(classTable.Rows[i]).ToString().Replace("'", "''");
               if(i == 0)
               {
                  condition += (" " + rel + " = '" + classValue + "'");
               }
               else
               {
                  condition += (" or " + rel + " = '" + classValue + "'");
               }
            }            
            condition += ")";
         }
         return condition;
      }

      /// <summary>
      /// Obtains the plant class relations.
      /// </summary>
      /// <param name="stdSQ">The std SQ.</param>
      /// <param name="classRelations">The class relations.</param>
      /// <param name="maxRows">The max rows.</param>
      /// <param name="skipRows">The skip rows.</param>
      /// <returns>The plant class relations.</returns>
      public PlantClassRelationTable QueryClassRelations(double stdSQ, ArrayList classRelations, int maxRows, int skipRows)
      {
         string sql;
         // Both standard columns are compared with the same standard number, so only relations
         // within one standard are returned.
         sql = "SELECT * FROM PLANT_CLASS_RELATION WHERE SUPER_STD_SQ = '" + stdSQ.ToString() + "' AND SUB_STD_SQ = '" + stdSQ.ToString() + "'";

         int max = skipRows + maxRows;

         // The range runs from skipRows up to skipRows+maxRows, capped at the list length. For
         // example, skipRows 2,000, maxRows 1,000 and 2,500 entries cover entries 2,000–2,499.
         // When the range is empty, no IN filter is added and every relation of the standard is
         // selected.
         if(max > classRelations.Count) max = classRelations.Count;
         if(max - skipRows>0)
         {
            // Each entry becomes a (super, sub, relation type) triple with single quotes doubled.
            // Only the last triple is written without a trailing comma.
            sql = sql + " AND " + "((SUPER_CLASS, SUB_CLASS, RELATION_TYPE_DB) IN (";
            for(int i = skipRows; i < max; i++)
            {
               Hashtable rel = ((Hashtable)classRelations[i]);
               string superClass = rel["SuperClass"].ToString().Replace("'", "''");
               string subClass = rel["SubClass"].ToString().Replace("'", "''");
               string relationType = rel["RelationType"].ToString().Replace("'", "''");
               if(i.Equals(max - 1))
                  sql = sql + "('" + superClass + "', '" + subClass + "', '" + relationType + "')";
               else
                  sql = sql + "('" + superClass + "', '" + subClass + "', '" + relationType + "') , ";
            }
            sql = sql + "))";
         }
            ElredorDataTable dataTable = this.ExecuteSQLCommand(this.ElredorConnection, sql);
            // A null result from the SQL command is passed on as null, and no table is built.
            if(dataTable == null)
               return null;

            PlantClassRelationTable classRelInformations = new PlantClassRelationTable();
            for(int i = 0; i < dataTable.Rows.Count; i++)
            {
               PlantClassRelation classRelInformation = new PlantClassRelation();
               ElredorDataColumn column1 = dataTable.Rows[i].Columns["SUPER_STD_SQ"];
               // Standard numbers are parsed from their text form. RELATION_TYPE_DB is stored in
               // RelationType, which ExistPlantClassRelation compares against the relation type
               // alias.
               classRelInformation.SuperStdSq.SetValue(double.Parse((column1.GetValue(dataTable.Rows[i])).ToString()));
               ElredorDataColumn column2 = dataTable.Rows[i].Columns["SUB_STD_SQ"];
               classRelInformation.SubStdSq.SetValue(double.Parse((column2.GetValue(dataTable.Rows[i])).ToString()));
               ElredorDataColumn column4 = dataTable.Rows[i].Columns["SUPER_CLASS"];
               classRelInformation.SuperClass.SetValue(column4.GetValue(dataTable.Rows[i]).ToString());
               ElredorDataColumn column5 = dataTable.Rows[i].Columns["SUB_CLASS"];
               classRelInformation.SubClass.SetValue(column5.GetValue(dataTable.Rows[i]).ToString());
               ElredorDataColumn column6 = dataTable.Rows[i].Columns["RELATION_TYPE_DB"];
               classRelInformation.RelationType.SetValue(column6.GetValue(dataTable.Rows[i]).ToString());
               classRelInformations.Add(classRelInformation);
            }
         return classRelInformations;
      }

      /// <summary>
      /// Filled by QueryClassRelations(ArrayList) and searched by ExistPlantClassRelation. It is
      /// null until that method runs.
      /// </summary>
      PlantClassRelationTable classRelationsInAnalyzeImport;
      /// <summary>
      /// Filled by QueryClassesForAnalyzeImport and searched by ExistPlantClass, which iterates it
      /// directly.
      /// </summary>
      PlantClassTable classesNotExportedForImport;
      /// <summary>
      /// Obtains the plant class.
      /// </summary>
      /// <param name="plantClassRelation">The plant class relation.</param>
      /// <returns>The plant class.</returns>
      private PlantClassRelationTable QueryPlantClassRelations(PlantClassRelation plantClassRelation)
      {
         try
         {
            // Fetches results MaxRows at a time and appends each further page to the first table
            // while pages come back full. With MaxRows 1,000 and 2,300 matches, pages of 1,000,
            // 1,000 and 300 are read; with exactly 2,000 matches, a third, empty page ends the
            // loop. With MaxRows 0, only the first call is made.
            PlantClassRelationTable result = this.classRelationManagement.QueryPlantClassRelation(plantClassRelation, new ElredorQueryOptions(this.MaxRows, 0));
            PlantClassRelationTable batch = result;
            int skipRows = 0;
            while(batch != null && this.MaxRows > 0 && batch.Rows.Count >= this.MaxRows)
            {
               skipRows += this.MaxRows;
               batch = this.classRelationManagement.QueryPlantClassRelation(plantClassRelation, new ElredorQueryOptions(this.MaxRows, skipRows));
               if(batch != null)
               {
                  for(int j = 0; j < batch.Rows.Count; j++)
                  {
                     result.Add((PlantClassRelation)batch.Rows[j]);
                  }
               }
            }
            return result;
         }
         catch(Exception exception)
         {
            // The rethrown exception wraps the inner exception of the caught one, not the caught
            // exception itself.
            throw new Exception("WELTADOR Error: Method failure: QueryPlantClassRelations()", exception.InnerException);
         }
      }

      /// <summary>
      /// Obtains the plant class.
      /// </summary>
      /// <param name="plantClassRelation">The plant class relation.</param>
      /// <param name="maxRows">The max rows.</param>
      /// <param name="skipRows">The skip rows.</param>
      /// <returns>The plant class.</returns>
      private PlantClassRelationTable QueryPlantClassRelations(PlantClassRelation plantClassRelation, int maxRows, int skipRows)
      {
         try
         {
            // Single-page variant: the caller chooses the page size and offset, and no further
            // pages are fetched.
            return this.classRelationManagement.QueryPlantClassRelation(plantClassRelation, new ElredorQueryOptions(maxRows, skipRows));
         }
         catch(Exception exception)
         {
            throw new Exception("WELTADOR Error: Method failure: QueryPlantClassRelations()", exception.InnerException);
         }
      }
      
      /// <summary>
      /// Query class relations
      /// </summary>
      private PlantClassRelationTable QueryClassRelations(double stdSQ, BusinessObjectInstance[] classes)
      {
         // Each class object's Tag must be a PlantClass; its ClassName feeds IN conditions on both
         // SUPER_CLASS and SUB_CLASS. These are split into groups the same way as in
         // ConstructCondition and joined with Or.
         PlantClassRelation plantClassRelation = new PlantClassRelation();
         plantClassRelation = (PlantClassRelation)this.excludeAllAggregates(plantClassRelation);
         plantClassRelation.SuperStdSq.SetValue(stdSQ);
         plantClassRelation.SubStdSq.SetValue(stdSQ);

         PlantClass plantClass;
          string[] classTable = new string[classes.Length];
         for(int i = 0; i < classes.Length; i++)
         {
            plantClass = (PlantClass)classes[i].Tag;
            classTable[i] = plantClass.ClassName.GetValue();
         }

         ArrayList finalCondition = new ArrayList();
         ArrayList val = new ArrayList();
         ArrayList tableList = new ArrayList();
         int older = 0;
         int start = 0;
         if((classTable.Length != 0) && (classTable.Length > AIConstants.MAXROWSINCONDITION))
         {
            tableList.AddRange((System.Collections.ICollection)classTable);
            older = tableList.Count / AIConstants.MAXROWSINCONDITION;
            for(int i = 1; i <= older; i++)
            {
               val = tableList.GetRange(start, AIConstants.MAXROWSINCONDITION);
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUPER_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUB_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
               start = start + AIConstants.MAXROWSINCONDITION;
            }
            if((older * AIConstants.MAXROWSINCONDITION) < (tableList.Count))
            {
               val = tableList.GetRange(start, (tableList.Count - (older * AIConstants.MAXROWSINCONDITION)));
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUPER_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
               finalCondition.Add(new ElredorSimpleCondition(plantClassRelation.Columns["SUB_CLASS"], ElredorConditionOperatorType.ValueIn, val.ToArray(typeof(string))));
            }
         }
         if((classTable.Length != 0))
         {
            int i = 0;
            if(older != 0)
            {
               // More than 1000 classes. Create conditions.
               foreach(ElredorSimpleCondition condition in finalCondition)
               {
                  if(i == 0)
                  {
                     plantClassRelation.AddCondition(condition);
                     i = 1;
                  }
                  else
                     plantClassRelation.AddCondition(condition, ElredorConditionCategoryType.Or);
               }
            }
            else
            {
               // One condition
               ElredorSimpleCondition complexCondition1 = new ElredorSimpleCondition(plantClassRelation.Columns["SUPER_CLASS"], ElredorConditionOperatorType.ValueIn, classTable);
               ElredorSimpleCondition complexCondition2 = new ElredorSimpleCondition(plantClassRelation.Columns["SUB_CLASS"], ElredorConditionOperatorType.ValueIn, classTable);
               plantClassRelation.AddCondition(complexCondition1);
               plantClassRelation.AddCondition(complexCondition2, ElredorConditionCategoryType.Or);
            }
         }
         // With an empty class list no class condition is added, so the query covers all relations
         // of the standard.
         return this.QueryPlantClassRelations(plantClassRelation);
      }

      /// <summary>
      /// Saves the plant class relation.
      /// </summary>
      /// <param name="plantClassRelation">The plant class relation.</param>
      private void SavePlantClassRelation(PlantClassRelation plantClassRelation)
      {
         try
         {
            // The service receives the row by ref. Any failure is rethrown with the inner
            // exception of the original as the cause.
            this.classRelationManagement.SavePlantClassRelation(ref plantClassRelation);
         }
         catch(Exception exception)
         {
            throw new Exception("WELTADOR Error: Method failure: SavePlantClassRelation()", exception.InnerException);
         }
      }

      /// <summary>
      /// Saves the class relation.
      /// </summary>
      /// <param name="plantClassRelation">The plant class relation.</param>
      /// <returns>True if saved, False if otherwise.</returns>
      private bool SaveClassRelation(PlantClassRelation plantClassRelation)
      {
         try
         {
            // Wraps the save so that a failure is logged and reported as false instead of being
            // thrown to the caller.
            this.SavePlantClassRelation(plantClassRelation);
         }
         catch(Exception exception)
         {
            LogManager.Instance().LogError(LogFlow.Import, Weltador.Application.PlantDesign.CommonControls.Log.LogType.PlantClassRelation, exception);
            return false;
         }
         return true;
      }

      /// <summary>
      /// Exists the class relation.
      /// </summary>
      /// <param name="standardSq">The standard sq.</param>
      /// <param name="superClass">The super class.</param>
      /// <param name="subClass">The sub class.</param>
      /// <param name="relType">Type of the rel.</param>
      /// <returns>The class relation.</returns>
      private PlantClassRelation ExistClassRelation(double standardSq, string superClass, string subClass, string relType)
      {
         // No lookup takes place. A new unsaved row with both standard numbers, both classes and
         // RelationTypeDb set is returned, never null.
         PlantClassRelation plantClassRelation = new PlantClassRelation();
         plantClassRelation.SubStdSq.SetValue(standardSq);
         plantClassRelation.SuperStdSq.SetValue(standardSq);
         plantClassRelation.SubClass.SetValue(subClass);
         plantClassRelation.SuperClass.SetValue(superClass);
         plantClassRelation.RelationTypeDb.SetValue(relType);
         return plantClassRelation;
      }

      /// <summary>
      /// Exist a plant class relation.
      /// </summary>
      /// <param name="standardSq">The standard sq.</param>
      /// <param name="superClass">The super class.</param>
      /// <param name="subClass">The sub class.</param>
      /// <param name="relType">Type of the rel.</param>
      /// <returns>True if plant class relation exists, False if otherwise.</returns>
      private PlantClassRelation ExistPlantClassRelation(double standardSq, string superClass, string subClass, string relType)
      {
         // Linear search of the cached query results by both standard numbers, both class names
         // and RelationType, using ordinal, case-sensitive string equality. Returns null when the
         // cache is unset or nothing matches.
         if(this.classRelationsInAnalyzeImport != null)
         {
         foreach(PlantClassRelation plantClassRelationRow in this.classRelationsInAnalyzeImport.Rows)
         {
            double superStdSq = plantClassRelationRow.SuperStdSq.GetValue(0);
               if(superStdSq.Equals(standardSq))
               {
                     if(plantClassRelationRow.SubStdSq.GetValue(0).Equals(standardSq) && plantClassRelationRow.SuperClass.GetValue().Equals(superClass) && plantClassRelationRow.SubClass.GetValue().Equals(subClass) && plantClassRelationRow.RelationType.GetValue().Equals(relType))
                  return plantClassRelationRow;
               }
            }
         }
         return null;
      }
      
      private PlantClass ExistPlantClass(double stdSq, string className)
      {
         // Linear search of the loaded classes by standard and exact class name. It requires that
         // QueryClassesForAnalyzeImport has created the cache first.
         foreach(PlantClass plantClassRow in this.classesNotExportedForImport.Rows)
         {
            double classStdSq = plantClassRow.StdSq.GetValue(0);
            if(classStdSq.Equals(stdSq))
            {
               if(plantClassRow.ClassName.GetValue().Equals(className))
               return plantClassRow;
            }
         }

         return null;
      }

      #region Properties

      /// <summary>
      /// Gets the classRelations in analyze import.
      /// </summary>
      public PlantClassRelationTable ClassRelationsInAnalyzeImport
      {
         get
         {
            // Returns the cache from the latest QueryClassRelations(ArrayList) call on this
            // instance, or null if that method has not run yet.
            if(this.classRelationsInAnalyzeImport != null)
            {
               return this.classRelationsInAnalyzeImport;                  
            }
            else
            {
               return null;
            }
         }
      }
      #endregion
      #endregion
   }
}
