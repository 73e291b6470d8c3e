/*
 * Works out, for each business object chosen for export, how many records an export would carry.
 * It also holds helpers shared with import analysis. AnalyzeExportBusinessObj is called once per
 * analysis name. It checks the job's export check box, counts matching records through a driver
 * for that object type, and raises a count message and a progress event. Several cases keep their
 * results in fields that later cases read: std, classTab, basicDataExpOption, techClass,
 * techClassTab, designPartTab, plantName, objectTab and docIssueTab. The order of the calls
 * therefore decides what later counts can see. The remaining methods read job properties, build
 * where-clause text from ';'-separated filter strings, group instance XML nodes by element name,
 * and match document issues to document titles by class and number.
 */
using System;
using System.Collections;
using System.Xml;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;

using Weltador.Elredor.AccessProvider;
using Microsoft.Win32;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.Docman.FileManagement;
using Weltador.Application.PlantDesign.Instance.Serialization;

namespace Weltador.Application.PlantDesign.Driver
{
   public partial class MigrationDriver
	{
		/// <summary>
		/// Reports whether any instance node of the given type has a non-null flag in slot 2 of the
		/// arrays that GetBuisnessObjectNodes builds. If there are no nodes of that type, the loop
		/// never runs and the result is false.
		/// </summary>
		private bool IsAvailableForImport(AIBusinessObjectType type)
		{
			Hashtable buisnessObjectNodes = GetBuisnessObjectNodes(type);
			foreach (DictionaryEntry objEntry in buisnessObjectNodes)
			{
                // Slot 2 is the third element of GetBuisnessObjectNodes' Object[]. Any non-null
                // value counts, whatever it holds.
                if ((objEntry.Value as Array).GetValue(2) != null)//IsChecked
                    return true;
			}
			return false;
		}

        /// <summary>
        /// Handles one analysis name, such as "Class" or "DesignObjectBOM". It does nothing unless
        /// the matching export check box in the job is "True". Each handled case sends
        /// OnAnalyzeExportMessage a count and a report name, which often differs from the case
        /// label (for example "IDModel" reports "KeyLabelModel"). Most cases also raise
        /// OnExportAnalyzeProgress. Some cases fill fields that later cases depend on, so the
        /// caller must request the names in dependency order. ConfigStandard and Plant can throw,
        /// which ends the current call.
        /// </summary>
        private void AnalyzeExportBusinessObj(String businessObj)
        {
            /// New Events, inserted to enable cancellation of analysing process
            this.OnCheckingAnalyzeAbort();

            // Labels are matched exactly and case-sensitively. A name with no label falls through
            // to default and has no effect.
            switch (businessObj)
            {
                case "RelationType":
                    {
                      // Relation types are counted with no filter, so the count is the whole table
                      // as seen by objectRelationTypeDriver.Count().
                      if (this.CheckInExport("RelationType") == true)
                      {
                        // count for relation types
                        this.OnAnalyzeExportMessage(objectRelationTypeDriver.Count(), "ObjectRelationType");
                        this.OnExportAnalyzeProgress(AIBusinessObjectType.ObjectRelationType);
                      }
                    }
                    break;
                case "ConfigStandard":
                    {
                        // The standard is analysed when either the ConfigStandard or the
                        // PartStandard check box is set, because both need a standard number.
                        if (this.CheckInExport("ConfigStandard") == true || this.CheckInExport("PartStandard") == true)
                        {
                            // Reads the STANDARD key of the STANDARD section of the job's EXPORT
                            // properties.
                            String stdString = JobPropertyVal("STANDARD", "STANDARD");

                            if (stdString != "")
                            {
                                // Double.Parse throws FormatException for text that is not a
                                // number. The parsed value goes into std, which the Class,
                                // DesignPart, key-model, separator and connection cases below put
                                // into their conditions.
                                std = Double.Parse(stdString);
                                if (std.Equals(null)==false)
                                {
                                    this.OnAnalyzeExportMessage(1, "Standard");
                                    this.OnExportAnalyzeProgress(AIBusinessObjectType.Standard);
                                }
                            }
                            else
                            {
                                // An empty standard still reports a count of 0 and a progress
                                // step, so the user sees the Standard row before
                                // MissingStandardException ends the call.
                                this.OnAnalyzeExportMessage(0, "Standard");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.Standard);
                                throw new MissingStandardException();
                            }
                        }
                    }
                    break;
                case "Class":
                    {
                        if (this.CheckInExport("Class") == true)
                        {
                            // The class condition is built from the job and std, so ConfigStandard
                            // has to be analysed first. The driver's AnalyseExecuteResults is kept
                            // in classTab for ClassRelation, ClassProperty, ObjectClassChars and
                            // DesignPartClassChars.
                            String classCondition = this.classDriver.GetQueryRecord(this.jobDriver, this.std);
                            long tmpCount = this.classDriver.Count(classCondition);
                            this.OnAnalyzeExportMessage(tmpCount, "Class");
                            classTab = this.classDriver.AnalyseExecuteResults;
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.Class);
                        }
                    }
                    break;
                case "ClassRelation":
                    {
                        if (this.CheckInExport("ClassRelation") == true)
                        {
                            if (std.Equals(null)==false)
                            {
                                // For class relations, the value returned by the driver's
                                // ConstructCondition (given std and classTab) is reported directly
                                // as the count.
                                this.OnAnalyzeExportMessage(this.classRelationDriver.ConstructCondition(this.std, this.classTab), "ClassRelation");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.ClassRelation);
                            }
                            else
                            {
                                //CLASS RELATION CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ClassRelation");
                            }
                        }
                    }
                    break;
                case "ClassProperty":
                    {
                        if (this.CheckInExport("ClassProperty") == true)
                        {
                            if (std.Equals(null)==false)
                            {
                                // As with class relations, the driver's ConstructCondition result
                                // over std and classTab is the reported property count.
                                this.OnAnalyzeExportMessage(this.classPropertiesDriver.ConstructCondition(this.std, this.classTab), "ClassProperty");
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.ClassProperty);
                            }
                            else
                            {
                                //CLASS PROPERTY CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ClassProperty");
                            }
                        }
                    }
                    break;
                case "IDModel":
                    {
                        if (this.CheckInExport("IDModel") == true)
                        {
                            if (std.Equals(null)==false)
                            {
                                // The filter is plain text. For example, with std 3 the call is
                                // Count("std_sq = 3").
                                this.OnAnalyzeExportMessage(this.keyLabelModelDriver.Count("std_sq = " + std.ToString()), "KeyLabelModel");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.KeyLabelModel);
                            }
                            else
                            {
                                //SITE CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "KeyLabelModel");
                            }
                        }
                    }
                    break;
                case "ClassObjectKeyModel":
                    {
                        // This case label is ClassObjectKeyModel, but the check box it tests is
                        // named ObjectIDModel.
                        if (this.CheckInExport("ObjectIDModel") == true)
                        {
                            if (std.Equals(null)==false)
                            {
                                this.OnAnalyzeExportMessage(this.classObjKeyModelDriver.Count("std_sq = " + std.ToString()), "ClassObjectKeyModel");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.ClassObjectKeyModel);
                            }
                            else
                            {
                                //CLASS OBJECT IDMODEL CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ClassObjectKeyModel");
                            }
                        }
                    }
                    break;
                case "ClassDesignPartKeyModel":
                    {
                        // This case label is ClassDesignPartKeyModel, but the check box it tests
                        // is named DesignPartIDModel.
                        if (this.CheckInExport("DesignPartIDModel") == true)
                        {
                            if (std.Equals(null)==false)
                            {
                                this.OnAnalyzeExportMessage(this.classDesignPartKeyModelDriver.Count("std_sq = " + std.ToString()), "ClassDesignPartKeyModel");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.ClassDesignPartKeyModel);
                            }
                            else
                            {
                                //CLASS DESIGN PART IDMODEL CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ClassDesignPartKeyModel");
                            }
                        }
                    }
                    break;
                case "IDSeparator":
                    {
                        if (this.CheckInExport("IDSeparator") == true)
                        {
                            if (std.Equals(null)==false)
                            {
                                // Same std_sq text filter as the key models, counted on the
                                // identity separator table.
                                this.OnAnalyzeExportMessage(this.identitySeperatorDriver.Count("std_sq = " + std.ToString()), "IdentitySeparator");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.IdentitySeparator);
                            }
                            else
                            {
                                //IDENTITY SEPERATOR CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "IdentitySeparator");
                            }
                        }
                    }
                    break;
                case "UnitOfMeasure":
                    {
                        // Units of measure are needed by both characteristics and design parts, so
                        // either check box triggers this case. This is also the only place that
                        // assigns basicDataExpOption.
                        if (this.CheckInExport("Characteristics") == true || this.CheckInExport("DesignPart") == true)
                        {
                            this.OnAnalyzeExportMessage(this.unitOfMeasureDriver.Count(), "UnitOfMeasure");
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.UnitOfMeasure);

                            // basicDataExpOption is tested by the Attribute, TechnicalClass,
                            // Template, AttributeValueDefinition, Group and GroupSpecification
                            // cases. UnitOfMeasure must therefore be analysed before them.
                            basicDataExpOption = jobDriver.GetJobPropertyValue("EXPORT", "Characteristics", "OPTION");
                            if (basicDataExpOption.Equals("Standard"))
                            {
                                // With the "Standard" option, technical classes are counted per
                                // standard through the two class-relation drivers. techClassTab
                                // and techClass are filled here, because the TechnicalClass case
                                // is skipped for that option.
                                OnAnalyzeExportMessage(this.technicalClassDefinitionDriver.CountForStandard(std, this.techClassObjClassRelationDriver, this.techClassArtClassRelationDriver), "TechnicalClassDefinition");
                                this.techClassTab = this.technicalClassDefinitionDriver.AnalyseExecuteResults;
                                this.techClass = this.technicalClassDefinitionDriver.TechClassString;
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalClassDefinition);
                            }
                        }
                    }
                    break;
                case "Attribute":
                    {
                        // Attributes are counted here only when the option is not "Standard". When
                        // the attribute option is "Template", the count is left to the Template
                        // case, which counts attributes from the templates found.
                        if (this.CheckInExport("Attributes") == true && basicDataExpOption.Equals("Standard") == false)
                        {
                            String attributeOption = jobDriver.GetJobPropertyValue("EXPORT", "Attribute", "Option");
                            if (attributeOption.Equals("Template") == false)
                            {
                                // The attribute condition comes from the job's filter settings
                                // through the driver, not from ConstructCondition.
                                String attributeCondition = this.technicalAttributeDefinitionDriver.GetQueryRecordForFilter(jobDriver);
                                this.OnAnalyzeExportMessage(this.technicalAttributeDefinitionDriver.Count(attributeCondition), "TechnicalAttributeDefinition");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalAttributeDefinition);
                            }
                        }
                    }
                    break;
                case "TechnicalClass":
                    {
                        // This is the non-Standard path that sets techClassTab and techClass.
                        // Template, AttributeValueDefinition, Group, GroupSpecification and the
                        // class-chars cases read them later.
                        if (this.CheckInExport("TechnicalClass") == true && basicDataExpOption.Equals("Standard") == false)
                        {
                            String techClassCondition = this.technicalClassDefinitionDriver.GetQueryRecord(jobDriver);
                            this.OnAnalyzeExportMessage(this.technicalClassDefinitionDriver.Count(techClassCondition), "TechnicalClassDefinition");
                            this.techClassTab = this.technicalClassDefinitionDriver.AnalyseExecuteResults;
                            this.techClass = this.technicalClassDefinitionDriver.TechClassString;
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalClassDefinition);
                        }
                    }
                    break;
                case "Template":
                    {
                        // With the "Standard" option, templates are counted even when the Template
                        // check box is off.
                        if (this.CheckInExport("Template") == true || basicDataExpOption.Equals("Standard"))
                        {
                            long noOfTemplates;
                            if (techClass != null)
                            {
                                // techClass may hold several ';'-separated values.
                                // ConstructCondition turns them into one like/between clause on
                                // technical_class, starting from an empty clause.
                                String condition = ConstructCondition("technical_class",techClass, "", "str");
                                noOfTemplates = this.technicalClassTemplatesDriver.Count(condition);
                                OnAnalyzeExportMessage(noOfTemplates, "TechnicalClassTemplate");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalClassTemplate);

                                String attributeOption = jobDriver.GetJobPropertyValue("EXPORT", "Attribute", "Option");
                                // Attributes are counted from the rows the template count left in
                                // technicalClassTemplatesDriver.AnalyseExecuteResults. This pairs
                                // with the Attribute case, which skips the "Template" option.
                                if (attributeOption.Equals("Template") || basicDataExpOption.Equals("Standard"))
                                {
                                    long noOfAttributes = technicalAttributeDefinitionDriver.CountAttributeForTemplates(technicalClassTemplatesDriver.AnalyseExecuteResults);
                                    OnAnalyzeExportMessage(noOfAttributes, "TechnicalAttributeDefinition");
                                }
                                // The TechnicalAttributeDefinition progress step is raised even
                                // when the attribute count above was not sent.
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalAttributeDefinition);
                            }
                            else
                            {
                                //TECHNICAL CLASS TEMPLATE CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "TechnicalClassTemplate");
                                // When techClass is null, a zero count and a progress step still
                                // mark the template row as done.
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalClassTemplate);
                            }
                        }
                    }
                    break;
                case "AttributeValueDefinition":
                    {
                        if (this.CheckInExport("AttributeValues") == true || basicDataExpOption.Equals("Standard"))
                        {
                            if (techClass != null)
                            {
                                // The same technical_class clause as the Template case filters the
                                // attribute value definitions.
                                String condition = ConstructCondition("technical_class", techClass, "", "str");
                                long nrAttValDef = technicalAttributeValueDefinitionDriver.Count(condition);
                                OnAnalyzeExportMessage(nrAttValDef, "TechnicalAttributeValueDefinition");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalAttributeValueDefinition);
                            }
                            else
                            {
                                //TECH ATT. VALUE DEF CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "TechnicalAttributeValueDefinition");
                            }
                        }
                    }
                    break;
                case "AttributeValue":
                    {
                        if (this.CheckInExport("DesignPartChars") == true || this.CheckInExport("DesignObjectChars") == true)
                        {
                            // The total is AttNum from the design-part specification driver plus
                            // the count of values for the rows held by
                            // objectTechnicalSpecificationDriver.AnalyseExecuteResults. It reads
                            // state those drivers already hold, so the DesignPartChars and
                            // DesignObjectChars cases come before this one.
                            OnAnalyzeExportMessage((designPartTechnicalSpecificationDriver.AttNum + technicalAttributeValueDriver.Count(objectTechnicalSpecificationDriver.AnalyseExecuteResults)), "TechnicalAttributeValue");
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalAttributeValue);
                        }
                    }
                    break;
                case "Group":
                    {
                        // Groups follow the same rule as templates: either the check box or the
                        // "Standard" option, and then a technical_class filter built from
                        // techClass.
                        if (this.CheckInExport("Group") == true || basicDataExpOption.Equals("Standard"))
                        {
                            if (techClass != null)
                            {
                                String condition = ConstructCondition("technical_class", techClass, "", "str");
                                long count = this.technicalGroupDefinitionDriver.Count(condition);
                                this.OnAnalyzeExportMessage(count, "TechnicalGroupDefinition");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalGroupDefinition);
                            }
                            else
                            {
                                //TECH ARTICLE GROUP CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "TechnicalGroupDefinition");
                            }
                        }
                    }
                    break;
                case "GroupSpecification":
                    {
                        // Group specifications use the same check-box-or-Standard rule and the
                        // same technical_class filter.
                        if (this.CheckInExport("GroupSpecification") == true || basicDataExpOption.Equals("Standard"))
                        {
                            if (techClass != null)
                            {
                                String condition = ConstructCondition("technical_class", techClass, "", "str");
                                long count = this.TechnicalGroupSpecificationDriver.Count(condition);
                                this.OnAnalyzeExportMessage(count, "TechnicalGroupSpecification");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalGroupSpecification);
                            }
                            else
                            {
                                //TECH ARTICLE GROUP SPEC CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "TechnicalGroupSpecification");
                            }
                        }
                    }
                    break;
                case "ObjectClassChars":
                    {
                        if (this.CheckInExport("ObjectClassChars") == true)
                        {
                            {
                                // Counting needs std and a non-empty techClassTab. classTab is
                                // passed as well, and it may still be null if Class was not
                                // analysed.
                                if (std.Equals(null)==false && techClassTab != null && techClassTab.Count != 0)
                                {
                                    this.OnAnalyzeExportMessage(this.techClassObjClassRelationDriver.Count(this.std, this.techClassTab, this.classTab), "TechnicalClassObjectClassRelation");
                                }
                                else
                                {
                                    //TECH CLASS CAN NOT RETREIVE
                                    this.OnAnalyzeExportMessage(0, "TechnicalClassObjectClassRelation");
                                }
                            }
                            // The progress step is raised for both branches, so a zero count also
                            // advances the progress.
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalClassObjectClassRelation);
                        }
                    }
                    break;
                case "DesignPartClassChars":
                    {
                        if (this.CheckInExport("DesignPartClassChars") == true)
                        {
                            // Same rule as ObjectClassChars, counted through the design-part
                            // relation driver.
                            if (std.Equals(null) == false && techClassTab != null && techClassTab.Count != 0)
                            {
                                this.OnAnalyzeExportMessage(this.techClassArtClassRelationDriver.Count(this.std, this.techClassTab, this.classTab), "TechnicalClassDesignPartClassRelation");
                            }
                            else
                            {
                                //TECH CLASS CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "TechnicalClassDesignPartClassRelation");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.TechnicalClassDesignPartClassRelation);
                        }
                    }
                    break;
                case "DocumentClass":
                    {
                        if (this.CheckInExport("DocumentClass") == true)
                        {
                            // The document class filter is a job value in the DOCUMENT_CLASS
                            // section, with entries separated by ';'.
                            String sDocClass  = jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_CLASS", "CLASS");
                            if (sDocClass.Equals(null) ==false)
                            {
                                string docClassCondition = null;
                                // For example, the value "A;B" becomes "( doc_class like 'A' or
                                // doc_class like 'B')".
                                docClassCondition = ConstructCondition("doc_class", sDocClass, "", "str");
                                this.OnAnalyzeExportMessage(this.docClassDriver.Count(docClassCondition), "DocumentClass");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentClass);
                            }
                            else
                            {
                                //DOCUMENT CLASS CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "DocumentClass");
                            }
                        }
                    }
                    break;
                case "DesignPart":
                    {
                        if (this.CheckInExport("DesignPart") == true)
                        {
                            // The design part condition uses std. The resulting rows are kept in
                            // designPartTab for BOM, chars and document connection counting.
                            String artCondition = this.designPartDriver.GetQueryRecord(this.jobDriver, this.std);
                            long tmpcount = this.designPartDriver.Count(artCondition);
                            this.OnAnalyzeExportMessage(tmpcount, "DesignPart");
                            this.designPartTab = this.designPartDriver.AnalyseExecuteResults;
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DesignPart);
                        }
                    }
                    break;
                case "DesignPartBOM":
                    {
                        if (this.CheckInExport("DesignPartBOM") == true)
                        {
                            if (std.Equals(null)==false && designPartTab != null && designPartTab.Count != 0)
                            {
                                // Both the parent and the child standard must equal std. With std
                                // 3, the base text is "ARTSTD_SQ = 3 and SUB_STD_SQ = 3", which
                                // the driver combines with designPartTab.
                                String bomCondition = this.designPartBillOfMaterialDriver.ConstructCondition("ARTSTD_SQ = " + std.ToString() + " and SUB_STD_SQ = " + std.ToString(), this.designPartTab);
                                this.OnAnalyzeExportMessage(this.designPartBillOfMaterialDriver.Count(bomCondition), "DesignPartBillOfMaterial");
                            }
                            else
                            {
                                //DESIGN PART BILL OF MATERIAL CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "DesignPartBillOfMaterial");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DesignPartBillOfMaterial);
                        }
                    }
                    break;
                case "DesignPartChars":
                    {
                        if (this.CheckInExport("DesignPartChars") == true)
                        {
                            if (std.Equals(null)==false && designPartTab != null && designPartTab.Count != 0)
                            {
                                // This driver's ConstructCondition returns an array of condition
                                // strings, restricted to LU_NAME 'PlantArticle' and the analysed
                                // design parts.
                                string[] DesignPartTechnicalSpecificationCondition = this.designPartTechnicalSpecificationDriver.ConstructCondition("LU_NAME = 'PlantArticle'", this.designPartTab);
                                this.OnAnalyzeExportMessage(this.designPartTechnicalSpecificationDriver.Count(DesignPartTechnicalSpecificationCondition), "DesignPartTechnicalSpecification");
                            }
                            else
                            {
                                //DESIGN PART TECH. SPEC CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "DesignPartTechnicalSpecification");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DesignPartTechnicalSpecification);
                        }
                    }
                    break;
                case "Plant":
                    {
                        if (this.CheckInExport("Plant") == true)
                        {
                            // plantName is kept for the DesignObject, BOM, connection and chars
                            // cases, which query the plant by this name.
                            this.plantName = this.jobDriver.GetJobPropertyValue("EXPORT", "PLANT", "PLANT_NAME");
                            // An empty plant name reports 0 and progress, then throws
                            // MissingPlantException.
                            if (plantName.Equals("")==false)
                            {
                                this.OnAnalyzeExportMessage(1, "Plant");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.Plant);
                            }
                            else
                            {
                                //PLANT CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "Plant");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.Plant);
                                throw new MissingPlantException();
                            }

                        }
                    }
                    break;
                case "DesignObject":
                    {
                        if (this.CheckInExport("DesignObject") == true)
                        {
                            
                               // A TREE_EXPORT value of "False" or empty selects the flat query.
                               // Any other value, such as "True", takes the tree export path.
                               if (this.jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT").Equals("False") || this.jobDriver.GetJobPropertyValue("EXPORT", "OBJECT", "TREE_EXPORT").Equals(""))
                               {
                                   // The object condition is built from the job and the plant
                                   // record looked up by plantName.
                                   String objCondition = this.objectDriver.GetQueryRecord(this.jobDriver, this.plantDriver.QueryPlant(this.plantName));
                                   long tmpcount = this.objectDriver.Count(objCondition);
                                   this.OnAnalyzeExportMessage(tmpcount, "Object");
                                   this.objectTab = this.objectDriver.AnalyseExecuteResults;
                               }
                               else
                               {
                                   // In tree mode the records come straight from the job, and
                                   // their row count is the reported number.
                                   this.objectTab = this.objectDriver.GetTreeExportRecords(jobDriver);
                                   this.OnAnalyzeExportMessage(this.objectTab.Rows.Count, "Object");
                               }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.Object);
                        }
                    }
                    break;
                // Two labels share this body, and both are gated on the DesignObjectBOM check box.
                case "DesignObjectBOM":
                case "DesignPartObjConn":
                    {
                        if (this.CheckInExport("DesignObjectBOM") == true)
                        {
                            // Counting needs a plant name and a non-empty objectTab from the
                            // DesignObject case.
                            if (this.plantName != null && this.objectTab != null && this.objectTab.Count != 0)
                            {
                                // The base condition is the plant's PltSq value written as "PLT_SQ
                                // = n", for example "PLT_SQ = 12". The driver adds the analysed
                                // objects to it.
                                String bomCondition = this.objectBillOfMaterialDriver.ConstructCondition("PLT_SQ = " + this.plantDriver.QueryPlant(plantName).PltSq.GetValue(0d).ToString(), this.objectTab);
                                this.OnAnalyzeExportMessage(this.objectBillOfMaterialDriver.Count(bomCondition), "ObjectBillOfMaterial");
                            }
                            else
                            {
                                //OBJ BILL OF MATERIAL CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ObjectBillOfMaterial");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.ObjectBillOfMaterial);
                        }
                    }
                    break;
                case "DesignObjectConn":
                    {
                        if (this.CheckInExport("DesignObjectConnections") == true)
                        {
                            if (this.plantName != null && this.objectTab != null && this.objectTab.Count != 0)
                            {
                                // Object connections use the same PLT_SQ base and objectTab as the
                                // object BOM.
                                String objectConnectionCondition = this.objectConnectionDriver.ConstructCondition("PLT_SQ = " + this.plantDriver.QueryPlant(plantName).PltSq.GetValue(0d).ToString(), this.objectTab);
                                this.OnAnalyzeExportMessage(this.objectConnectionDriver.Count(objectConnectionCondition), "ObjectConnection");
                            }
                            else
                            {
                                //OBJECT CONNETION CANT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ObjectConnection");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.ObjectConnection);
                        }
                    }
                    break;
                case "DesignObjectChars":
                    {
                        if (this.CheckInExport("DesignObjectChars") == true)
                        {
                            if (this.plantName != null && this.objectTab != null && this.objectTab.Count != 0)
                            {
                                // The value returned by the driver's ConstructCondition over
                                // objectTab is reported directly as the count.
                                this.OnAnalyzeExportMessage(this.objectTechnicalSpecificationDriver.ConstructCondition(this.objectTab), "ObjectTechnicalSpecification");
                                this.OnExportAnalyzeProgress(AIBusinessObjectType.ObjectTechnicalSpecification);
                            }
                            else
                            {
                                //OBJ TECH SPEC CAN NOT RETREIVE
                                this.OnAnalyzeExportMessage(0, "ObjectTechnicalSpecification");
                            }
                        }
                    }
                    break;
                case "DocumentTitle":
                    {
                        // Titles are counted on their own only when issues are not exported.
                        // Otherwise the DocumentIssue case counts them, so the title count is sent
                        // once.
                        if (this.CheckInExport("DocumentTitle") == true && this.CheckInExport("DocumentIssue") == false)
                        {
                            this.OnAnalyzeExportMessage(this.documentTitleDriver.Count(), "DocumentTitle");
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentTitle);
                        }
                    }
                    break;
                case "DocumentIssue":
                    {
                        if (this.CheckInExport("DocumentIssue") == true)
                        {
                            // The issue filter text from the job drives both the title count and
                            // the issue count.
                            String docIssueCondition = this.documentIssueDriver.GetQueryRecordString(jobDriver);

                            // Titles are counted first, limited by the issue condition and the
                            // TITLE value of the DOCUMENT_ISSUE section.
                            long docTitleCount = this.documentTitleDriver.CountByDocIssue(docIssueCondition, jobDriver.GetJobPropertyValue("EXPORT", "DOCUMENT_ISSUE", "TITLE"));
                            this.OnAnalyzeExportMessage(docTitleCount, "DocumentTitle");
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentTitle);                           
                           
                            //Document Issues
                            this.OnAnalyzeExportMessage(this.documentIssueDriver.CountByDocTitles(jobDriver, documentTitleDriver.AnalyseExecuteResults), "DocumentIssue");                                        

                            // docIssueTab is kept for DocumentStructure and both document
                            // connection cases. DocumentFile reads the driver's results directly.
                            docIssueTab = this.documentIssueDriver.AnalyseExecuteResults;                           
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentIssue);
                        }
                    }
                    break;
                case "DocumentFile":
                    {
                        if (this.CheckInExport("DocumentFile") == true)
                        {
                            String condition = this.documentIssueDriver.GetQueryRecordString(jobDriver);
                            // An ExportFiles value of "OriginalFiles" or empty counts only
                            // original files ("ORIGINAL"). Any other value passes an empty filter.
                            if (jobDriver.GetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles").Equals("OriginalFiles") ||
                                jobDriver.GetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles").Equals(""))
                            {
                                // The file count works on the issue rows held by
                                // DocumentIssueDriver, so DocumentIssue must be analysed first.
                                long count = documentFileDriver.Count("ORIGINAL", DocumentIssueDriver.AnalyseExecuteResults);
                                this.OnAnalyzeExportMessage(count, "DocumentFile");
                            }
                            else
                            {
                                long count = documentFileDriver.Count("", DocumentIssueDriver.AnalyseExecuteResults);
                                this.OnAnalyzeExportMessage(count, "DocumentFile");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentFile);
                        }
                    }
                    break;
                case "DocumentStructure":
                    {
                        if (this.CheckInExport("DocumentStructure") == true)
                        {
                            // Without analysed issues, the structure count is reported as 0 but
                            // the progress step still runs.
                            if (docIssueTab != null && docIssueTab.Count != 0)
                            {
                                this.OnAnalyzeExportMessage(this.documentStructureDriver.Count(this.documentStructureDriver.ConstructCondition("", this.docIssueTab)), "DocumentStructure");
                            }
                            else
                            {
                                this.OnAnalyzeExportMessage(0, "DocumentStructure");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentStructure);
                        }
                    }
                    break;
                case "DesignObjectDocConn":
                case "DocumentObjectConn":
                    {
                        // Both check boxes must be set before object–document connections are
                        // counted.
                        if (this.CheckInExport("DocumentObjectConn") == true
                            && this.CheckInExport("DesignObjectDocConn") == true)
                        {
                            // Both tables must exist, but counting runs when at least one of them
                            // has rows.
                            if (docIssueTab != null && objectTab != null && (docIssueTab.Count != 0 || objectTab.Count != 0))
                            {
                                // The plant for this count is read from the PLANT key of the PLANT
                                // section in the export properties, not from plantName.
                                this.OnAnalyzeExportMessage(this.documentObjectConnectionDriver.Count(this.objectTab, this.docIssueTab, this.JobPropertyVal("PLANT", "PLANT")), "DocumentObjectConnection");
                            }
                            else
                            {
                                this.OnAnalyzeExportMessage(0, "DocumentObjectConnection");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentObjectConnection);
                        }
                    }
                    break;
                case "DocumentDesignPartConn":
                case "DesignPartDocConn":
                    {
                        if (this.CheckInExport("DocDesignPartConn") == true
                            && this.CheckInExport("DocDesignPartConn") == true)
                        {
                            // Same rule as the object connections: both tables present, at least
                            // one non-empty. std is passed as text.
                            if (docIssueTab != null && designPartTab != null && (docIssueTab.Count != 0 || designPartTab.Count != 0))
                            {
                                this.OnAnalyzeExportMessage(this.documentDesignPartConnectionDriver.Count(this.designPartTab, this.docIssueTab,this.std.ToString()), "DocumentDesignPartConnection");
                            }
                            else
                            {
                                this.OnAnalyzeExportMessage(0, "DocumentDesignPartConnection");
                            }
                            this.OnExportAnalyzeProgress(AIBusinessObjectType.DocumentDesignPartConnection);
                        }
                    }
                    break;
                default: break;
            }
        }
        /// <summary>
        /// The package's element name (the schema's business object name) of each analysis name that differs from it.
        /// </summary>
        private static readonly Hashtable ElementNames = new Hashtable
        {
            { AIBusinessObjectType.RelationType, "ObjectRelationType" },
            { AIBusinessObjectType.ConfigStandard, "Standard" },
            { AIBusinessObjectType.IDModel, "KeyLabelModel" },
            { AIBusinessObjectType.IDSeparator, "IdentitySeparator" },
            { AIBusinessObjectType.DesignPartBOM, "DesignPartBillOfMaterial" },
            { AIBusinessObjectType.DesignObjectBOM, "ObjectBillOfMaterial" },
            { AIBusinessObjectType.DesignObjectConn, "ObjectConnection" },
            { AIBusinessObjectType.DocumentObjectConn, "DocumentObjectConnection" },
            { AIBusinessObjectType.DocumentDesignPartConn, "DocumentDesignPartConnection" },
            { AIBusinessObjectType.TechnicalClass, "TechnicalClassDefinition" },
            { AIBusinessObjectType.Template, "TechnicalClassTemplate" },
            { AIBusinessObjectType.Attribute, "TechnicalAttributeDefinition" },
            { AIBusinessObjectType.AttributeValueDefinition, "TechnicalAttributeValueDefinition" },
            { AIBusinessObjectType.Group, "TechnicalGroupDefinition" },
            { AIBusinessObjectType.GroupSpecification, "TechnicalGroupSpecification" },
            { AIBusinessObjectType.ObjectClassChars, "TechnicalClassObjectClassRelation" },
            { AIBusinessObjectType.DesignPartClassChars, "TechnicalClassDesignPartClassRelation" },
        };

        /// <summary>
        /// Collects the instance objects whose XML node name equals the element name of the given
        /// type. The result is keyed like instanceObjects, and each value is Object[] { node,
        /// schema object, flag }. Note that this swaps the first two slots of the source arrays,
        /// which hold schema object, node, flag.
        /// </summary>
        public Hashtable GetBuisnessObjectNodes(AIBusinessObjectType objType)
		{
			Hashtable objectNodes = new Hashtable();
			// The Hashtable indexer gives null for a missing key, so types without an entry fall
			// back to their enum name. For example, ConfigStandard becomes "Standard", while Class
			// stays "Class".
			string elementName = ElementNames[objType] as string ?? objType.ToString();
			foreach (DictionaryEntry objEntry in instanceObjects)
			{
				// Slot 1 of each instanceObjects array is the XML node, and its Name is compared
				// case-sensitively.
				XmlNode tmpNode = (XmlNode)(objEntry.Value as Array).GetValue(1);
				if (tmpNode.Name.Equals(elementName))
				{
                    // "as IAISchemaObject" leaves null for a slot 0 of another type. Keys are
                    // unique because they come from another Hashtable, so Add does not meet
                    // duplicates.
                    objectNodes.Add(objEntry.Key, new Object[] { tmpNode, (objEntry.Value as Array).GetValue(0) as IAISchemaObject,
                        (objEntry.Value as Array).GetValue(2)==null ? null: (objEntry.Value as Array).GetValue(2)});
				}
			}
			// If no node matches, the result is an empty table.
			return objectNodes;
		}

        /// <summary>
        /// Appends to relevantDocIssues every entry of allDocIssues whose Instance table has the
        /// same DOC_CLASS and DOC_NO as docIssue. Sheet and revision are ignored. The target list
        /// is not cleared, so repeated calls accumulate, and an entry listed twice is added twice.
        /// </summary>
        public void GetDocIssueForDocTitle(Hashtable docIssue, ArrayList allDocIssues, ArrayList relevantDocIssues)
        {
            //DocClass + DocNo are enough for IM compared with DocClass + DocNo + DocSheet in Plant
            for (int i = 0; i < allDocIssues.Count; i++)
            {
                Hashtable temp = (Hashtable)allDocIssues[i];
                // Both sides must have non-null DOC_CLASS and DOC_NO. The values are compared as
                // strings, case-sensitively.
                if (((Hashtable)temp["Instance"])["DOC_CLASS"] != null &&
                    ((Hashtable)docIssue["Instance"])["DOC_CLASS"] != null &&
                    ((Hashtable)temp["Instance"])["DOC_NO"] != null &&
                    ((Hashtable)docIssue["Instance"])["DOC_NO"] != null &&
                    ((Hashtable)temp["Instance"])["DOC_CLASS"].ToString().Equals(
                    ((Hashtable)docIssue["Instance"])["DOC_CLASS"].ToString()) == true &&
                    ((Hashtable)temp["Instance"])["DOC_NO"].ToString().Equals(((Hashtable)docIssue["Instance"])["DOC_NO"].ToString()) == true)

                {
                    relevantDocIssues.Add(temp);
                }
            }
        }

        private bool CheckDocTitleForDocIssue(Hashtable docIssue, ArrayList docTitles)
        {
            // An issue without a DOC_CLASS or DOC_NO cannot be matched, so it is passed as found
            // and no warning is raised.
            if (((Hashtable)docIssue["Instance"])["DOC_CLASS"] == null
                || ((Hashtable)docIssue["Instance"])["DOC_NO"] == null)
            {
                return true;
            }

            bool found = false;
            //DocClass + DocNo are enough for IM compared with DocClass + DocNo + DocSheet in Plant
            for (int i = 0; i < docTitles.Count; i++)
            {
                Hashtable temp = (Hashtable)docTitles[i];
                // The first title with the same DOC_CLASS and DOC_NO text ends the search.
                if (((Hashtable)temp["Instance"])["DOC_CLASS"] != null &&
                    ((Hashtable)temp["Instance"])["DOC_NO"] != null &&
                    ((Hashtable)temp["Instance"])["DOC_CLASS"].ToString().Equals(
                    ((Hashtable)docIssue["Instance"])["DOC_CLASS"].ToString()) == true &&
                    ((Hashtable)temp["Instance"])["DOC_NO"].ToString().Equals(((Hashtable)docIssue["Instance"])["DOC_NO"].ToString()) == true)
                {
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                // Both the category and the message prefix use the term for
                // AIBOType.DocumentIssue.
                String translatedClassName = translator.GetTermValue("AIBOType." + AIBusinessObjectType.DocumentIssue.ToString());
                // Missing sheet or revision values become empty text. For example, class "A",
                // number "100", no sheet and revision "B" give "… : [A-100--B - " followed by the
                // no-title text.
                String output = translator.GetTermValue("AIBOType.DocumentIssue") + " : [" +
                ((Hashtable)docIssue["Instance"])["DOC_CLASS"].ToString() + "-" +
                ((Hashtable)docIssue["Instance"])["DOC_NO"].ToString() + "-" +
                (((Hashtable)docIssue["Instance"])["DOC_SHEET"] != null ? ((Hashtable)docIssue["Instance"])["DOC_SHEET"].ToString() : "") + "-" +
                (((Hashtable)docIssue["Instance"])["DOC_REV"] != null ? ((Hashtable)docIssue["Instance"])["DOC_REV"].ToString() : "") + " - "
                + translator.LoadString("TEXT_ERROR_NODOCTITLE");

                // The warning also sets isValid to false. Nothing here sets it back to true.
                this.OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, translatedClassName, output);
                isValid = false;
            }
            return found;
        }

        /// <summary>
        /// Check if the export check box is set to true for a given business object.
        /// </summary>
        /// <param name="businessObj"></param>
        /// <returns>true/false</returns> 
        private bool CheckInExport(String businessObj)
        {
            // Only the exact, case-sensitive text "True" counts. "true", "1" or empty all give
            // false.
            if (jobDriver.GetJobPropertyValue("EXPORT", businessObj, "CHECKED").Equals("True"))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Check if the import check box is set to true for a given business object.
        /// </summary>
        /// <param name="businessObj"></param>
        /// <returns>true/false</returns> 
        private bool CheckInImport(String businessObj)
        {
            // Same rule as CheckInExport, but it reads the IMPORT section of the job.
            if (jobDriver.GetJobPropertyValue("IMPORT", businessObj, "CHECKED").Equals("True"))
                return true;
            else
                return false;
        }
        /// <summary>.
        /// The <code>JobPropertyVal(String businessObj,String key)</code> returns the string value of the
        /// the export SectionKey pair in the job.  
        /// </summary>
        /// <param name="businessObj">The section of the export SectionKey pair in the job</param>
        /// <param name="key">The Key of the export SectionKey pair in the job</param>
        /// <returns>The string value of the export SectionKey pair in the job</returns>
        private String JobPropertyVal(String businessObj, String key)
        {
            // Always reads the EXPORT section. For example, ("STANDARD", "STANDARD") returns the
            // standard number text that the ConfigStandard case parses.
            return jobDriver.GetJobPropertyValue("EXPORT", businessObj, key);
        }

        /// <summary>.
        /// The <code>ConstructCondition(String businessObj, String val, String where, String type)</code> constructs
        /// a condition required to query a database table.  
        /// </summary>
        /// <param name="businessObj">The database column name</param>
        /// <param name="val">The condition string</param>
        /// <param name="where">The constructed condition is appended to this string</param>
        /// <param name="type">The data type</param>
        /// <returns>The constructed condition</returns>
        private String ConstructCondition(String businessObj, String val, String where, String type)
        {
            // Turns a ';'-separated filter into where-clause text on the column businessObj and
            // appends it to "where" with no joining word. Callers add any " and " themselves.
            char[] sem = { ';' };
            // An empty filter adds nothing, so "where" comes back unchanged.
            if (val.Equals(""))
                return where;
            String[] cons = val.Split(sem);
            if (cons.Length > 0)
            {
                // Parentheses are added only when there are several parts, so that their " or "
                // chain stays grouped when more is appended.
                if (!cons.Length.Equals(1))
                {
                    where += "(";
                }
            }
            for (int i = 0; i < cons.Length; i++)
            {
                // For "str" columns, each single quote is doubled first. O'Neil becomes O''Neil,
                // and that text is used in every branch below.
                if (type.Equals("str"))
                    cons[i] = cons[i].Replace("'", "''");
                // A part containing ".." becomes a between range split at the first "..". "P1..P5"
                // becomes " col between 'P1' and 'P5'". This test comes before the "!=" test, so
                // "!=A..B" is a range starting at "!=A".
                int is2dots = cons[i].IndexOf("..", 0, cons[i].Length);
                if (!is2dots.Equals(-1))
                {
                    int ind = cons[i].IndexOf("..", 0, cons[i].Length);
                    where += " " + businessObj + " between ";
                    if (type.Equals("str"))
                        where += "'" + cons[i].Substring(0, ind) + "' and '" + cons[i].Substring(ind + 2) + "'";
                    else
                        where += cons[i].Substring(0, ind) + " and " + cons[i].Substring(ind + 2);
                }
                else if (cons[i].StartsWith("!=") == true)
                {
                    // A leading "!=" becomes "not like" on the rest of the part. "!=X%" becomes "
                    // col not like 'X%'".
                    if (type.Equals("str"))
                        where += " " + businessObj + " not like '" + cons[i].Substring(2) + "'";
                    else
                        where += " " + businessObj + " not like " + cons[i].Substring(2);
                }
                else
                {
                    // Every other part becomes "like", so % and _ in the job value act as
                    // wildcards. A trailing ';' leaves an empty part, which gives " col like ''".
                    if (type.Equals("str"))
                        where += " " + businessObj + " like '" + cons[i] + "'";
                    else
                        where += " " + businessObj + " like " + cons[i];
                }
                // " or " goes between parts but not after the last one.
                if (!i.Equals(cons.Length - 1))
                {
                    where += " or ";
                }
            }
            if (cons.Length > 0)
            {
                if (!cons.Length.Equals(1))
                    where += ")";
            }
            // For example, "P1..P5;!=X%;Y" on technical_class returns "( technical_class between
            // 'P1' and 'P5' or  technical_class not like 'X%' or  technical_class like 'Y')".
            return where;
        }

        /// <summary>
        /// Prepares a condition for another clause to be appended. It adds " and " only when the
        /// condition is non-empty and the isEmpty field is false. Otherwise the text comes back as
        /// is.
        /// </summary>
        private String AddNewAndPart(String sCondition)
        {
            if (!sCondition.Equals("") && isEmpty == false)
            {
                return sCondition + " and ";
            }
            else
            {
                return sCondition;
            }
        }
    }
}
