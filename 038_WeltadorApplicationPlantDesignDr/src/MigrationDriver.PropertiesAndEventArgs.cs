/*
 * Exposes the migration driver's sub-drivers and settings, pushes one localization engine into
 * every sub-driver, and prepares import data. Import analysis messages come in through a handler
 * that sets the driver's validity and ignore flags before forwarding them. The
 * GetParametersForImportObjects methods walk a table of business objects whose values each pair an
 * XML node with its schema. For each one they build the set of mapped columns, then call
 * GetKeyParameters to produce a parameter map. Two of these methods add aggregate XML nodes or a
 * site value to each map. The argument classes at the end carry names, counts, message states and
 * object types for the handler delegates.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

using Weltador.Application.PlantDesign.Schema;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Exceptions ;
using Weltador.Application.Docman.FileManagement;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Driver
{   
    public partial class MigrationDriver
    {
        /// <summary>
        /// Handler signatures that pair a sender with the argument classes defined at the end of
        /// this file.
        /// </summary>
        public delegate void AnalyzeImportHandler(object sender, AnalyzeImportEventArgs e);
        public delegate void AnalyzeExportHandler(object sender, AnalyzeExportEventArgs e);
        public delegate void AnalyzeImportStateHandler(object sender, AnalyzeImportStateMessages e);
        /// <summary>
        /// Takes only the sender, so a handler gets no data beyond the object that called it.
        /// </summary>
        public delegate void CheckAnalyzeAbortHandler(object sender);
        public delegate void SearchingObjectHandler(object sender, SearchingObjectsArgs e);

        public string User
        {
            get{return user;}
            set{user = value;}
        }
        
        public NotificationOption NotificationOption
        {
            get{return notificationOption;}
            set{notificationOption = value;}
        }

        /// <summary>
        /// The driver properties are read-only views of fields that are assigned outside this file.
        /// The Translator setter reads them, so they must already be non-null when a translator is
        /// assigned.
        /// </summary>
        public StandardDriver StandardDriver
        {
            get { return standardDriver; }
        }
        
        public PlantDriver PlantDriver
        {
            get { return plantDriver; }
        }
        public ClassDriver ClassDriver
        {
            get { return classDriver; }
        }
        public KeyLabelModelDriver KeyLabelModelDriver
        {
            get { return keyLabelModelDriver; }
        }
        public ClassObjectKeyModelDriver ClassObjKeyModelDriver
        {
            get { return classObjKeyModelDriver; }
        }
        public ClassRelationDriver ClassRelationDriver
        {
            get { return classRelationDriver; }
        }
        public ObjectRelationTypeDriver ObjectRelationTypeDriver
        {
            get { return objectRelationTypeDriver; }
        }
        public IdentitySeperatorDriver IdentitySeperatorDriver
        {
            get { return identitySeperatorDriver; }
        }
        public ClassPropertiesDriver ClassPropertiesDriver
        {
            get { return classPropertiesDriver; }
        }
        public ClassDesignPartKeyModelDriver ClassDesignPartKeyModelDriver
        {
            get { return classDesignPartKeyModelDriver; }
        }
        public ObjectDriver ObjectDriver
        {
            get { return objectDriver; }
        }
        public TechnicalClassTemplatesDriver TechnicalClassTemplatesDriver
        {
            get { return technicalClassTemplatesDriver; }
        }
        public TechClassObjClassRelationDriver TechClassObjClassRelationDriver
        {
            get { return techClassObjClassRelationDriver; }
        }
        public TechClassArtClassRelationDriver TechClassArtClassRelationDriver
        {
            get { return techClassArtClassRelationDriver; }
        }
        
        public DesignPartDriver DesignPartDriver
        {
            get { return designPartDriver; }
        }
        public DesignPartBillOfMaterialDriver DesignPartBillOfMaterialDriver 
        {
            get { return designPartBillOfMaterialDriver; }
        }
        public DocClassDriver DocClassDriver
        {
            get { return docClassDriver; }
        }
        public ObjectBillOfMaterialDriver ObjectBillOfMaterialDriver
        {
            get { return objectBillOfMaterialDriver; }
        }
        public DocumentTitleDriver DocumentTitleDriver
        {
            get { return documentTitleDriver; }
        }
        public DocumentIssueDriver DocumentIssueDriver
        {
            get { return documentIssueDriver; }
        }
        public DocumentStructureDriver DocumentStructureDriver
        {
            get { return documentStructureDriver; }
        }
        
        public UnitOfMeasureDriver UnitOfMeasureDriver
        {
            get { return unitOfMeasureDriver; }
        }
        
        public TechnicalAttributeDefinitionDriver TechnicalAttributeDefinitionDriver
        {
            get { return technicalAttributeDefinitionDriver; }
        }
        public TechnicalClassDefinitionDriver TechnicalClassDefinitionDriver
        {
            get { return technicalClassDefinitionDriver; }
        }
        public TechnicalAttributeValueDefinitionDriver TechnicalAttributeValueDefinitionDriver
        {
            get { return technicalAttributeValueDefinitionDriver; }
        }
        public TechnicalGroupDefinitionDriver TechnicalGroupDefinitionDriver
        {
            get { return technicalGroupDefinitionDriver; }
        }
        public TechnicalGroupSpecificationDriver TechnicalGroupSpecificationDriver
        {
            get { return technicalGroupSpecificationDriver; }
        }
        public ObjectTechnicalSpecificationDriver ObjectTechnicalSpecificationDriver
        {
            get { return objectTechnicalSpecificationDriver; }
        }
        public ObjectConnectionDriver ObjectConnectionDriver
        {
            get { return objectConnectionDriver; }
        }
        public DesignPartTechnicalSpecificationDriver DesignPartTechnicalSpecificationDriver
        {
            get { return designPartTechnicalSpecificationDriver; }
        }
        public DocumentObjectConnectionDriver DocumentObjectConnectionDriver
        {
            get { return documentObjectConnectionDriver; }
        }
        public DocumentDesignPartConnectionDriver DocumentDesignPartConnectionDriver
        {
            get { return documentDesignPartConnectionDriver; }
        }
        /// <summary>
        /// Write-only. GetParametersForImportObjectsWithSite passes whatever was last assigned here
        /// to GetSiteToImport.
        /// </summary>
        public JobDriver JobDriver
        {
            set { jobDriver = value; }
        }
        /// <summary>
        /// Write-only. Every sub-driver exposed above gets the same engine, plus the
        /// technicalAttributeValueDriver field. If any of them is still null, the assignment stops
        /// there with a NullReferenceException, and the drivers after it keep their old translator.
        /// </summary>
        public Weltador.Application.PlantDesign.XmlLocalization.LocalizeEngine Translator
        {
            set
            {
                // The engine is stored first, so the field holds the new value even if a later
                // driver assignment throws.
                translator = value;
                this.StandardDriver.Translator = translator;
                this.ClassDriver.Translator = translator;
                this.ObjectRelationTypeDriver.Translator = translator;
                this.KeyLabelModelDriver.Translator = translator;
                ClassObjKeyModelDriver.Translator = translator;
                this.ClassDesignPartKeyModelDriver.Translator = translator;
                this.ClassPropertiesDriver.Translator = translator;
                this.ClassRelationDriver.Translator = translator;
                this.IdentitySeperatorDriver.Translator = translator;
                this.PlantDriver.Translator = translator;
                this.TechClassArtClassRelationDriver.Translator = translator;
                this.TechClassObjClassRelationDriver.Translator = translator;
                this.TechnicalClassDefinitionDriver.Translator = translator;
                this.UnitOfMeasureDriver.Translator = translator;
                this.DesignPartBillOfMaterialDriver.Translator = translator;
                this.DesignPartDriver.Translator = translator;
                this.ObjectBillOfMaterialDriver.Translator = translator;
                this.ObjectConnectionDriver.Translator = translator;
                this.ObjectDriver.Translator = translator;
                this.DocClassDriver.Translator = translator;
                this.DocumentTitleDriver.Translator = translator;
                this.DocumentIssueDriver.Translator = translator;
                this.DocumentStructureDriver.Translator = translator;
                this.DocumentObjectConnectionDriver.Translator = translator;
                this.DocumentDesignPartConnectionDriver.Translator = translator;
                this.DesignPartTechnicalSpecificationDriver.Translator = translator;
                this.ObjectTechnicalSpecificationDriver.Translator = translator;
                this.TechnicalAttributeDefinitionDriver.Translator = translator;
                this.TechnicalAttributeValueDefinitionDriver.Translator = translator;
                // Uses the field directly because no property exposes this driver.
                technicalAttributeValueDriver.Translator = translator;
                this.TechnicalClassTemplatesDriver.Translator = translator;
                this.TechnicalGroupDefinitionDriver.Translator = translator;
                this.TechnicalGroupSpecificationDriver.Translator = translator;

            }
        }  
        /// <summary>
        /// Return all InstanceObjects in hashtable.
        /// </summary>
        public Hashtable InstanceObjects
        {
            // Returns the field itself rather than a copy, so a caller that changes it changes the
            // driver's own table.
            get { return instanceObjects; }
        }       
        /// <summary>
        /// Ignore messages are swallowed and only set isIgnore. Warning messages clear isValid and
        /// are forwarded. Any other state is forwarded without touching isValid. Neither flag is
        /// reset here, so one warning or one ignore stays recorded until other code clears it.
        /// </summary>
        private void AnalyzeImportObjectStateMessage(object sender, AnalyzeImportStateMessages e)
        {
            if (e.AnalyzeMessageState != AnalyzeMessageState.Ignore) 
            {
                if (e.AnalyzeMessageState == AnalyzeMessageState.Warning) 
                    isValid = false;
                OnAnalyzeImportStateMessage(e.AnalyzeMessageState, e.Name, e.Message);               
            }
            else 
            {
                isIgnore = true;
            }
        }

        /// <summary>
        /// Builds one parameter map per business object. The result follows Hashtable enumeration
        /// order, not insertion order, and the entry keys are not used.
        /// </summary>
        private ArrayList GetParametersForImportObjects(Hashtable businessObjects)
        {
            ArrayList allBOMetaMap = new ArrayList();            

            foreach (DictionaryEntry entryInstance in businessObjects)
            {
                // Each entry value must be an array holding the XML node at index 0 and the schema
                // at index 1. The schema must also be an AIBusinessObject, because the cast below
                // is dereferenced.
                IAISchemaObject schema = (entryInstance.Value as Array).GetValue(1) as IAISchemaObject;
                XmlNode node = (XmlNode)((Array)entryInstance.Value).GetValue(0);

                Hashtable columnParameterSet = new Hashtable();

                foreach (AIProperty property in (schema as AIBusinessObject).Properties)
                {
                    // Only scalar properties with a column get a slot. Array properties are left
                    // out, and so are properties with no column.
                    if (!property.IsArray && property.Column != null)
                    {
                        // Values start as null, and GetKeyParameters receives this set. Add throws
                        // ArgumentException if two properties map to the same column.
                        columnParameterSet.Add(property.Column, null);
                    }
                }

                // The returned map must hold a Hashtable under "Instance", because the variants
                // below cast it and write into it.
                Hashtable boMeta = GetKeyParameters(node, columnParameterSet, schema);
                allBOMetaMap.Add(boMeta);
            }

            return allBOMetaMap;
        }

        /// <summary>
        /// Same as GetParametersForImportObjects, but it also attaches the child node named by
        /// aggregateType to each instance map.
        /// </summary>
        private ArrayList GetParametersForImportObjectsInBOsWithAggregates(Hashtable businessObjects, string aggregateType)
        {
            ArrayList allBOMetaMap = new ArrayList();

            foreach (DictionaryEntry entryInstance in businessObjects)
            {
                IAISchemaObject schema = (entryInstance.Value as Array).GetValue(1) as IAISchemaObject;
                XmlNode node = (XmlNode)((Array)entryInstance.Value).GetValue(0);

                Hashtable columnParameterSet = new Hashtable();

                foreach (AIProperty property in (schema as AIBusinessObject).Properties)
                {
                    if (!property.IsArray && property.Column != null)
                    {
                        columnParameterSet.Add(property.Column, null);
                    }
                }

                // The aggregate node is attached only when GetArrayNode finds one that has
                // children. A missing node or an empty one leaves the instance map without an
                // aggregateType key.
                Hashtable boMeta = GetKeyParameters(node, columnParameterSet, schema);

                // Handle the aggregates
                XmlNode notes = GetArrayNode(node, aggregateType);

                // If there are aggregates
                if (notes != null && notes.ChildNodes.Count != 0)
                {
                    ((Hashtable)boMeta["Instance"])[aggregateType] = notes;
                }

                allBOMetaMap.Add(boMeta);
            }

            return allBOMetaMap;
        }
       

        /// <summary>
        /// Same as GetParametersForImportObjects, but it also stamps a site into each object's
        /// column set and instance map.
        /// </summary>
        private ArrayList GetParametersForImportObjectsWithSite(Hashtable businessObjects)
        {
            ArrayList allBOMetaMap = new ArrayList();            

            // The site is fetched once before the loop, so every object gets the same value.
            string site = designPartDriver.GetSiteToImport(jobDriver);

            foreach (DictionaryEntry entryInstance in businessObjects)
            {
                IAISchemaObject schema = (entryInstance.Value as Array).GetValue(1) as IAISchemaObject;
                XmlNode node = (XmlNode)((Array)entryInstance.Value).GetValue(0);

                Hashtable columnParameterSet = new Hashtable();

                foreach (AIProperty property in (schema as AIBusinessObject).Properties)
                {
                    if (!property.IsArray && property.Column != null)
                    {
                        columnParameterSet.Add(property.Column, null);
                    }
                }

                Hashtable boMeta = GetKeyParameters(node, columnParameterSet, schema);

                // When no site is returned, the objects keep whatever GetKeyParameters produced.
                if (site != null)
                {
                    // The indexer adds or overwrites, so an existing "SITE" column is replaced
                    // rather than causing an exception. This line runs after GetKeyParameters has
                    // already received the set.
                    columnParameterSet["SITE"] = site;
                    ((Hashtable)boMeta["Instance"])["SITE"] = site;
                }

                allBOMetaMap.Add(boMeta);
            }

            return allBOMetaMap;
        }
    }
    

    /// <summary>
    /// Carries one business object name and its count for an export analysis step.
    /// </summary>
    public class AnalyzeExportEventArgs
    {
        private long count;
        private string businessObject;

        public AnalyzeExportEventArgs(long count, string businessObject)
        {
            this.count = count;
            this.businessObject = businessObject;
        }

        public string Name
        {
            get { return businessObject; }
        }
        public long Count
        {
            get { return count; }
        }
    }

    /// <summary>
    /// Carries a business object name with separate counts of objects that passed and objects that
    /// failed import analysis.
    /// </summary>
    public class AnalyzeImportEventArgs
    {
        private long BOcount;
        private long errorBOCount;
        private string businessObject;

        public AnalyzeImportEventArgs(long BOcount, long errorBOCount, string businessObject)
        {
            this.BOcount = BOcount;
            this.errorBOCount = errorBOCount;
            this.businessObject = businessObject;
        }

        public string Name
        {
            get { return businessObject; }
        }
        public long BOCount
        {
            get { return BOcount; }
        }
        public long ErrorBOCount
        {
            get { return errorBOCount; }
        }
        /// <summary>
        /// Computed on each read rather than stored. For example, 40 good and 2 error objects give
        /// 42.
        /// </summary>
        public long TotalCount
        {
            get { return BOcount + errorBOCount; }
        }
    }

    /// <summary>
    /// Carries one analysis message with its state. AnalyzeImportObjectStateMessage uses that state
    /// to decide whether to forward the message, ignore it or mark the import invalid.
    /// </summary>
    public class AnalyzeImportStateMessages
    {
        private string businessObject;
        private string message;
        private AnalyzeMessageState messageState;

        public AnalyzeImportStateMessages(AnalyzeMessageState messageState, string businessObject, string message)
        {
            this.messageState = messageState;
            this.businessObject = businessObject;
            this.message = message;
        }
        public string Name
        {
            get { return businessObject; }
        }
        public AnalyzeMessageState AnalyzeMessageState
        {
            get { return messageState; }
        }

        public string Message
        {
            get { return message; }
        }

    }

    /// <summary>
    /// Carries only the type of business object being searched for to SearchingObjectHandler.
    /// </summary>
    public class SearchingObjectsArgs
    {
        private AIBusinessObjectType businessObjectType;
        public SearchingObjectsArgs(AIBusinessObjectType businessObjectType)
        {
            this.businessObjectType = businessObjectType;
        }
        public AIBusinessObjectType BusinessObjectType
        {
            get { return businessObjectType; }
        }
    }
}
