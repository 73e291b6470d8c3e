/*
 * Tests that plant-design records saved through the server interfaces reach an exported XML
 * package with their references written as element IDs, and that the package, once edited, is
 * analysed and imported again. Most tests tick branches on job J1 through job properties, stub a
 * count(*) query on the test server before each save that has one, and save records. They then
 * call configuration.ExportAnalyseImport, whose callback receives the package element to check or
 * change and whose return value is the analysis report text. Assertions check child order and
 * values in the package, the report's per-branch row and error counts, and the INVOKE lines in the
 * server log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Xunit;

namespace Weltador.Tests.Part017
{
    /// <summary>
    /// The Export tab's Characteristics branches and Document class of 045, each exported and its package analysed and imported back.
    /// </summary>
    public class PlantDesignCharacteristicsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test and calls Dispose after it, so
        /// each test gets its own configuration and test server.
        /// </summary>
        private readonly PlantDesignConfigurationTests configuration = new PlantDesignConfigurationTests();

        /// <summary>
        /// Read through configuration, so the job, the server stubs and the server log used here
        /// are the configuration's own.
        /// </summary>
        private PlantDesignProgramTests program { get { return configuration.program; } }

        /// <summary>
        /// Releases the per-test configuration after each test.
        /// </summary>
        public void Dispose()
        {
            configuration.Dispose();
        }

        /// <summary>
        /// Each call builds a fresh connection to the test server's Url with fixed credentials; the
        /// helpers and drivers below each take their own.
        /// </summary>
        private ElredorConnection Connection()
        {
            ElredorConnection connection = new ElredorConnection(program.server.Url, "alice", "secret");
            // Every connection the tests build gets this setting.
            connection.CatchExceptions = false;
            return connection;
        }

        /// <summary>
        /// Job J1 with the given branches ticked for export and import.
        /// </summary>
        private void SetUp(params string[] branches)
        {
            // Job J1 is created before its properties are saved, since every SaveJobProperty call
            // below names it.
            program.SetUpJob();
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = Connection();
            // Each branch is ticked once per process, so the seven branches of the first test give
            // fourteen CHECKED properties.
            foreach (string process in new[] { "EXPORT", "IMPORT" })
                foreach (string branch in branches)
                    properties.SaveJobProperty("J1", process, branch, "CHECKED", "True");
        }

        /// <summary>
        /// Technical class PUMPS on the server, with a count of one.
        /// </summary>
        private ServerInterface SaveTechnicalClass()
        {
            // The server interface is built on an activity context with an empty second argument;
            // callers reuse the returned interface for later saves.
            ServerInterface plantDesign = new ServerInterface(new ElredorActivityContext(Connection(), ""));
            // The count stub for TECHNICAL_CLASS is set before the save that follows, and reports
            // one row.
            program.server.SetPlsqlRows("SELECT count(*) FROM TECHNICAL_CLASS", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantTechnicalClass technicalClass = new PlantTechnicalClass();
            technicalClass.TechnicalClass.SetValue("PUMPS");
            // The record is passed by ref, so the save can replace the caller's instance.
            plantDesign.PlantTechnicalClassDefinitionManagement.SaveTechnicalClass(ref technicalClass);
            return plantDesign;
        }

        /// <summary>
        /// Unit kg (a weight) on the server, with a count of one.
        /// </summary>
        internal static void SaveUnit(PlantDesignProgramTests program, ServerInterface plantDesign)
        {
            // Stubs the ISO_UNIT count as one row before the unit is saved; the method is static
            // and internal so other test classes can call it with their own program.
            program.server.SetPlsqlRows("SELECT count(*) FROM ISO_UNIT", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantUnitOfMeasure unit = new PlantUnitOfMeasure();
            unit.UnitCode.SetValue("kg");
            // The unit type is set through its enumeration rather than SetValue.
            unit.UnitType.EnumValue = IsoUnitTypeEnumeration.Weight;
            unit.UsedInAppl.SetValue("TRUE");
            plantDesign.PlantUnitOfMeasureManagement.SaveISOUnit(ref unit);
        }

        /// <summary>
        /// Covers the whole Characteristics set: it exports, checks the cross-references, exports
        /// again to check that nothing is duplicated, then imports an edited value.
        /// </summary>
        [Fact]
        public void UnitsAttributesTechnicalClassesTemplatesAndGroupsExportAndAreReadBack()
        {
            // the tree's Template node ticks the whole set, and its Attributes node sets the attributes' filter
            SetUp("Characteristics", "TechnicalClass", "Template", "Attributes", "AttributeValues", "Group", "GroupSpecification");
            // Saved for EXPORT only, unlike the CHECKED properties that SetUp writes for both
            // processes.
            new JobPropertyDriver { Connection = Connection() }.SaveJobProperty("J1", "EXPORT", "Attribute", "Option", "Filter");
            ServerInterface plantDesign = SaveTechnicalClass();
            // The attribute count stub goes before SaveUnit, which sets its own ISO_UNIT stub; the
            // attribute save itself comes after the unit.
            program.server.SetPlsqlRows("SELECT count(*) FROM TECHNICAL_ATTRIB_STD", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            SaveUnit(program, plantDesign);
            PlantTechnicalAttributeDefinition attribute = new PlantTechnicalAttributeDefinition();
            attribute.Attribute.SetValue("WEIGHT");
            attribute.AttribDesc.SetValue("Weight");
            attribute.AttribType.SetValue("NUMERIC");
            // Code WEIGHT, description Weight and type NUMERIC are the three values the package
            // assertion expects, in that order.
            plantDesign.PlantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd(ref attribute);
            // the rows of a row's array are sent without a state, as the server holds them
            PlantTechnicalClassTemplates template = new PlantTechnicalClassTemplates();
            template.TechnicalClass.SetValue("PUMPS");
            template.Attribute.SetValue("WEIGHT");
            template.Unit.SetValue("kg");
            template.Summary.SetValue("Include");
            // SummaryDb "1" is what the package later shows as "True" in the template's fourth
            // child and in IncludedInSummary.
            template.SummaryDb.SetValue("1");
            PlantTechnicalAttributeValueDefinitionTable values = new PlantTechnicalAttributeValueDefinitionTable();
            PlantTechnicalAttributeValueDefinition value = new PlantTechnicalAttributeValueDefinition();
            value.TechnicalClass.SetValue("PUMPS");
            value.Attribute.SetValue("WEIGHT");
            value.ValueText.SetValue("50");
            // Clearing the dirty state after setting the values is what lets the row travel in its
            // template's array as already held.
            value.ClearDirty();
            values.Add(value);
            template.TechnicalAttribTexts.SetValue(values);
            plantDesign.PlantTechnicalClassTemplateManagement.SaveTechnicalTemplates(ref template);
            PlantTechnicalGroupDefinition group = new PlantTechnicalGroupDefinition();
            group.TechnicalClass.SetValue("PUMPS");
            group.GroupName.SetValue("MASS");
            group.GroupDesc.SetValue("Mass data");
            // Group order 1 becomes the "1" in the group element; the specification's order 2 is
            // not asserted.
            group.GroupOrder.SetValue(1);
            PlantTechnicalGroupSpecificationTable specifications = new PlantTechnicalGroupSpecificationTable();
            PlantTechnicalGroupSpecification specification = new PlantTechnicalGroupSpecification();
            specification.TechnicalClass.SetValue("PUMPS");
            specification.GroupName.SetValue("MASS");
            specification.Attribute.SetValue("WEIGHT");
            specification.SpecOrder.SetValue(2);
            // The specification row is cleared the same way as the value row above, before it is
            // added to the group's array.
            specification.ClearDirty();
            specifications.Add(specification);
            group.Specs.SetValue(specifications);
            plantDesign.PlantTechnicalGroupManagement.SaveTechnicalGroup(ref group);

            // The first run's report is kept for the per-branch counts checked at the end.
            string report = configuration.ExportAnalyseImport(package =>
            {
                // Unit and class IDs are looked up by their codes, so the template and group
                // checks compare references, not names.
                string unitId = (string)package.Elements("UnitOfMeasure").Single(u => (string)u.Element("Code") == "kg").Attribute("ID");
                string classId = (string)package.Elements("TechnicalClassDefinition").Single(c => (string)c.Element("Class") == "PUMPS").Attribute("ID");
                XElement attributeElement = package.Elements("TechnicalAttributeDefinition").Single();
                // All children of the attribute element must be exactly code, description and type
                // in this order; any extra child fails the check.
                Assert.Equal(new[] { "WEIGHT", "Weight", "NUMERIC" }, attributeElement.Elements().Select(e => e.Value).ToArray());
                XElement templateElement = package.Elements("TechnicalClassTemplate").Single();
                // The template's first four children are its class ID, attribute ID, unit ID and
                // summary flag, in that order.
                Assert.Equal(new[] { classId, (string)attributeElement.Attribute("ID"), unitId, "True" }, templateElement.Elements().Take(4).Select(e => e.Value).ToArray());
                // The single value row saved with the template is exported nested under it.
                Assert.Equal("50", (string)templateElement.Descendants("TechnicalAttributeValueDefinition").Single().Element("Value"));
                XElement groupElement = package.Elements("TechnicalGroupDefinition").Single();
                // The group holds name, description, order and its class ID; its specification
                // points to the attribute by ID.
                Assert.Equal(new[] { "MASS", "Mass data", "1", classId }, groupElement.Elements().Take(4).Select(e => e.Value).ToArray());
                Assert.Equal((string)attributeElement.Attribute("ID"), (string)groupElement.Descendants("TechnicalGroupSpecification").Single().Element("Attribute"));
            });
            // the import leaves the server's rows as they were: a second export holds each once, none empty, and is analysed alike;
            // its template's value definition, edited, is reported and imported in place of the server's
            program.server.SetKeys("PlantTechnicalClassTemplateManagement", "TECHNICAL_CLASS", "ATTRIBUTE");
            // The second run checks the package produced after the first import and edits the
            // template's value from 50 to 60 before the analysis.
            string second = configuration.ExportAnalyseImport(package =>
            {
                // Comparing with five trues checks two things: there are exactly five top-level
                // elements, and none of them is empty.
                Assert.Equal(Enumerable.Repeat(true, 5), package.Elements().Select(e => e.HasElements));
                package.Descendants("TechnicalAttributeValueDefinition").Single().SetElementValue("Value", "60");
            });
            // The edited value is reported as a new set of attribute values for the PUMPS and
            // WEIGHT template.
            Assert.Contains("New Technical class attribute values of technical class PUMPS and attribute WEIGHT will be imported.", second);
            // A third export reads the data back after the second import and must show the summary
            // flag kept and the value 60.
            configuration.ExportAnalyseImport(package =>
            {
                XElement templateElement = package.Elements("TechnicalClassTemplate").Single();
                Assert.Equal(new[] { "True", "60" }, new[] { (string)templateElement.Element("IncludedInSummary"), (string)templateElement.Descendants("TechnicalAttributeValueDefinition").Single().Element("Value") });
            });
            // Each of the five branches must report one row and no errors, both after the first
            // import and after the second.
            foreach (string branch in new[] { "Technical class", "Unit of measure", "Attribute", "Template", "Group" })
            {
                Assert.Contains("'" + branch + "' - 1 rows, 0 errors", report);
                Assert.Contains("'" + branch + "' - 1 rows, 0 errors", second);
            }
            // The log shows that the template and group import methods were called on the server.
            Assert.Contains("INVOKE alice PlantTechnicalClassTemplateManagement.ImportTechnicalClassTemplates", program.server.Log);
            Assert.Contains("INVOKE alice PlantTechnicalGroupManagement.ImportTechnicalGroupDefinitions", program.server.Log);
        }

        /// <summary>
        /// Adds a text attribute's template, without a unit, after the numeric WEIGHT template and
        /// checks that it imports and reads back with no unit.
        /// </summary>
        [Fact]
        public void TemplateOfATextAttributeAfterANumericOneIsImportedWithoutAUnit()
        {
            // Only the class, template and attribute branches are ticked; no value or group
            // branches.
            SetUp("Characteristics", "TechnicalClass", "Template", "Attributes");
            new JobPropertyDriver { Connection = Connection() }.SaveJobProperty("J1", "EXPORT", "Attribute", "Option", "Filter");
            ServerInterface plantDesign = SaveTechnicalClass();
            program.server.SetPlsqlRows("SELECT count(*) FROM TECHNICAL_ATTRIB_STD", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            SaveUnit(program, plantDesign);
            PlantTechnicalAttributeDefinition attribute = new PlantTechnicalAttributeDefinition();
            attribute.Attribute.SetValue("WEIGHT");
            attribute.AttribType.SetValue("NUMERIC");
            plantDesign.PlantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd(ref attribute);
            PlantTechnicalClassTemplates template = new PlantTechnicalClassTemplates();
            template.TechnicalClass.SetValue("PUMPS");
            template.Attribute.SetValue("WEIGHT");
            template.Unit.SetValue("kg");
            plantDesign.PlantTechnicalClassTemplateManagement.SaveTechnicalTemplates(ref template);
            // the package gets text attribute COLOUR and, after WEIGHT's template, its template without a unit
            string colourId = Guid.NewGuid().ToString();
            configuration.ExportAnalyseImport(package =>
            {
                package.Elements("TechnicalAttributeDefinition").Single().AddAfterSelf(new XElement("TechnicalAttributeDefinition", new XAttribute("ID", colourId),
                    new XElement("Attribute", "COLOUR"), new XElement("Type", "ALPHANUMERIC")));
                // The copy constructor clones the WEIGHT template with all its children, so only
                // its ID, attribute and unit need changing.
                XElement colour = new XElement(package.Elements("TechnicalClassTemplate").Single());
                // A new ID keeps the clone apart from the template it was copied from.
                colour.SetAttributeValue("ID", Guid.NewGuid());
                colour.SetElementValue("Attribute", colourId);
                // SetElementValue with null removes the Unit child, so the clone carries no unit
                // at all.
                colour.SetElementValue("Unit", null);
                package.Elements("TechnicalClassTemplate").Single().AddAfterSelf(colour);
            });
            // The template import method must appear in the server log after the edited package is
            // imported.
            Assert.Contains(program.server.Log, l => l.EndsWith("ImportTechnicalClassTemplates"));
            // A second export must hold the COLOUR template, found through the attribute ID that
            // the export gave COLOUR.
            configuration.ExportAnalyseImport(package =>
            {
                string colourAttribute = (string)package.Elements("TechnicalAttributeDefinition").Single(a => (string)a.Element("Attribute") == "COLOUR").Attribute("ID");
                // The string cast gives null for a missing Unit element, and ?? turns that into
                // "", so the check passes whether Unit is absent or empty.
                Assert.Equal("", (string)package.Elements("TechnicalClassTemplate").Single(t => (string)t.Element("Attribute") == colourAttribute).Element("Unit") ?? "");
            });
        }

        /// <summary>
        /// A template value that refers to an attribute ID the package does not hold must be
        /// reported as not available, while the import of templates still goes ahead.
        /// </summary>
        [Fact]
        public void TemplateValueOfAnAttributeTheFileDoesNotHoldIsAnalysedAsNotAvailableAndLeftOutOfTheImport()
        {
            // AttributeValues is ticked here so the template's value rows are exported.
            SetUp("Characteristics", "TechnicalClass", "Template", "Attributes", "AttributeValues");
            new JobPropertyDriver { Connection = Connection() }.SaveJobProperty("J1", "EXPORT", "Attribute", "Option", "Filter");
            ServerInterface plantDesign = SaveTechnicalClass();
            program.server.SetPlsqlRows("SELECT count(*) FROM TECHNICAL_ATTRIB_STD", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantTechnicalAttributeDefinition attribute = new PlantTechnicalAttributeDefinition();
            attribute.Attribute.SetValue("COLOUR");
            attribute.AttribType.SetValue("ALPHANUMERIC");
            plantDesign.PlantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd(ref attribute);
            PlantTechnicalClassTemplates template = new PlantTechnicalClassTemplates();
            template.TechnicalClass.SetValue("PUMPS");
            template.Attribute.SetValue("COLOUR");
            PlantTechnicalAttributeValueDefinitionTable values = new PlantTechnicalAttributeValueDefinitionTable();
            PlantTechnicalAttributeValueDefinition value = new PlantTechnicalAttributeValueDefinition();
            value.TechnicalClass.SetValue("PUMPS");
            value.Attribute.SetValue("COLOUR");
            value.ValueText.SetValue("RED");
            value.ClearDirty();
            values.Add(value);
            template.TechnicalAttribTexts.SetValue(values);
            plantDesign.PlantTechnicalClassTemplateManagement.SaveTechnicalTemplates(ref template);
            // the template gets a second value, of an attribute that is not in the file
            string missing = Guid.NewGuid().ToString();
            string report = configuration.ExportAnalyseImport(package =>
            {
                // The template's single exported value, RED, is the model for the added row.
                XElement red = package.Descendants("TechnicalAttributeValueDefinition").Single();
                XElement blue = new XElement(red);
                // The copy gets its own ID, points its Attribute at the missing ID and carries
                // BLUE as its value.
                blue.SetAttributeValue("ID", Guid.NewGuid());
                blue.SetElementValue("Attribute", missing);
                blue.SetElementValue("Value", "BLUE");
                red.AddAfterSelf(blue);
            });
            // The report names the missing reference by the GUID written into the package.
            Assert.Contains("The referenced Technical attribute definition " + missing + " is not available.", report);
            // The template import is still called on the server despite the unresolved value.
            Assert.Contains(program.server.Log, l => l.EndsWith("ImportTechnicalClassTemplates"));
        }

        /// <summary>
        /// A template whose Class reference matches no class in the package is reported as not
        /// imported.
        /// </summary>
        [Fact]
        public void TemplateOfATechnicalClassTheFileDoesNotHoldIsLeftOutOfTheImport()
        {
            SetUp("Characteristics", "TechnicalClass", "Template", "Attributes");
            new JobPropertyDriver { Connection = Connection() }.SaveJobProperty("J1", "EXPORT", "Attribute", "Option", "Filter");
            ServerInterface plantDesign = SaveTechnicalClass();
            program.server.SetPlsqlRows("SELECT count(*) FROM TECHNICAL_ATTRIB_STD", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantTechnicalAttributeDefinition attribute = new PlantTechnicalAttributeDefinition();
            attribute.Attribute.SetValue("COLOUR");
            attribute.AttribType.SetValue("ALPHANUMERIC");
            plantDesign.PlantTechnicalAttributeDefinitionManagement.SaveTechnicalAttribStd(ref attribute);
            PlantTechnicalClassTemplates template = new PlantTechnicalClassTemplates();
            template.TechnicalClass.SetValue("PUMPS");
            template.Attribute.SetValue("COLOUR");
            plantDesign.PlantTechnicalClassTemplateManagement.SaveTechnicalTemplates(ref template);

            // A random GUID in Class cuts the template off from the one exported class.
            string report = configuration.ExportAnalyseImport(package => package.Elements("TechnicalClassTemplate").Single().SetElementValue("Class", Guid.NewGuid()));
            // Only the end of the report message is checked, so the wording before it may vary.
            Assert.Contains(" will not be imported.", report);
        }

        /// <summary>
        /// Relations between plant classes and the technical class export as pairs of IDs and are
        /// counted in the report.
        /// </summary>
        [Fact]
        public void ClassCharacteristicsExportAndAreReadBack()
        {
            // the tree's class characteristics tick Class and Technical class with their parents
            ServerInterface plantDesign = configuration.SetUp("Class", "Characteristics", "TechnicalClass", "Characteristic", "ObjectClassChars", "DesignPartClassChars");
            // Class lookups below expect exactly one PUMP and one MOTOR among the classes saved
            // here.
            configuration.SaveClasses(plantDesign);
            // The returned interface is not needed; the call only puts PUMPS on the server.
            SaveTechnicalClass();
            PlantClassObjTechClass objectClass = new PlantClassObjTechClass();
            // Both relations use standard sequence 7.
            objectClass.StdSq.SetValue(7);
            objectClass.ClassName.SetValue("PUMP");
            objectClass.TechnicalClass.SetValue("PUMPS");
            plantDesign.PlantTechClassObjClassRelationManagement.SavePlantClassObjTechClass(ref objectClass);
            PlantClassArtTechClass partClass = new PlantClassArtTechClass();
            partClass.StdSq.SetValue(7);
            partClass.ClassName.SetValue("MOTOR");
            partClass.TechnicalClass.SetValue("PUMPS");
            plantDesign.PlantTechClassArtClassRelationManagement.SavePlantClassArtTechClass(ref partClass);

            string report = configuration.ExportAnalyseImport(package =>
            {
                string classId = (string)package.Elements("TechnicalClassDefinition").Single().Attribute("ID");
                Func<string, string> plantClassId = name => (string)package.Elements("Class").Single(c => (string)c.Element("Class") == name).Attribute("ID");
                // Each relation's children are exactly the plant class ID followed by the
                // technical class ID.
                Assert.Equal(new[] { plantClassId("PUMP"), classId }, package.Elements("TechnicalClassObjectClassRelation").Single().Elements().Select(e => e.Value).ToArray());
                Assert.Equal(new[] { plantClassId("MOTOR"), classId }, package.Elements("TechnicalClassDesignPartClassRelation").Single().Elements().Select(e => e.Value).ToArray());
            });
            Assert.Contains("'Object class characteristics' - 1 rows, 0 errors", report);
            Assert.Contains("'Design part class characteristics' - 1 rows, 0 errors", report);
        }

        /// <summary>
        /// Calls the driver's non-public query builder twice, first for object class rows and then
        /// for design part class rows, and checks that the resulting condition admits the technical
        /// classes of both.
        /// </summary>
        [Fact]
        public void TechnicalClassQueryOfAStandardTakesTheDesignPartClassesTechnicalClassesToo()
        {
            // One object class row with technical class PUMPS and one design part class row with
            // MOTORS.
            PlantClassObjTechClassTable objectClasses = new PlantClassObjTechClassTable();
            PlantClassObjTechClass objectClass = new PlantClassObjTechClass();
            objectClass.TechnicalClass.SetValue("PUMPS");
            objectClasses.Add(objectClass);
            PlantClassArtTechClassTable partClasses = new PlantClassArtTechClassTable();
            PlantClassArtTechClass partClass = new PlantClassArtTechClass();
            partClass.TechnicalClass.SetValue("MOTORS");
            partClasses.Add(partClass);
            TechnicalClassDefinitionDriver driver = new TechnicalClassDefinitionDriver(Connection());
            // Reflection picks the non-public instance overload whose parameter types match the
            // runtime types of the arguments, so the two calls below reach different overloads.
            Func<object[], object> query = args => typeof(TechnicalClassDefinitionDriver).GetMethod("GetTechClassQueryForStandard", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null).Invoke(driver, args);
            System.Collections.ArrayList techClasses = new System.Collections.ArrayList();
            // The first call builds the record from the object class rows; the second passes that
            // record back in to add the part classes, with the same ArrayList both times.
            PlantTechnicalClass record = (PlantTechnicalClass)query(new object[] { objectClasses, techClasses });
            record = (PlantTechnicalClass)query(new object[] { partClasses, record, techClasses });
            // the name conditions as the server reads them: each IN list, joined with And or Or
            Func<Weltador.Elredor.Data.ElredorCondition, string, bool> takes = null;
            // A simple condition is true when its string[] value holds the name; Or needs either
            // side; any other category needs both sides. For example, IN (PUMPS) Or IN (MOTORS)
            // admits both names.
            takes = (c, name) => c is Weltador.Elredor.Data.ElredorSimpleCondition ? ((string[])((Weltador.Elredor.Data.ElredorSimpleCondition)c).Value).Contains(name)
                : c.ConditionCategory == Weltador.Elredor.Data.ElredorConditionCategoryType.Or ? takes(c.Left, name) || takes(c.Right, name) : takes(c.Left, name) && takes(c.Right, name);
            // Both technical classes must be reachable in the final condition.
            Assert.True(takes(record.GetCondition(), "PUMPS"));
            Assert.True(takes(record.GetCondition(), "MOTORS"));
        }

        /// <summary>
        /// Checks that a plant object's characteristic exports with its numeric value and is
        /// imported again, and that a design part's characteristic stays out of the package.
        /// </summary>
        [Fact]
        public void DesignObjectCharacteristicsExportAndAreImportedBack()
        {
            // Plant objects are set up first; the package check below expects exactly one object
            // with KeyA PUMP-01.
            program.SetUpPlantObjects();
            // the tree's Design object characteristics node ticks Attributes (and Characteristics) with it
            SetUp("DesignObjectChars", "Characteristics", "Attributes");
            TechnicalObjectSpecification characteristic = new TechnicalObjectSpecification();
            // The key reference names the object whose ID the exported specification must carry.
            characteristic.KeyRef.SetValue("KEYA=PUMP-01^");
            characteristic.LuName.SetValue("PlantObject");
            characteristic.TechnicalClass.SetValue("PUMPS");
            PlantTechnicalSpecNumericTable numerics = new PlantTechnicalSpecNumericTable();
            PlantTechnicalSpecNumeric weight = new PlantTechnicalSpecNumeric();
            weight.Attribute.SetValue("WEIGHT");
            // The numeric row is cleared of its dirty state before it is added, as for the array
            // rows in the first test.
            weight.ClearDirty();
            numerics.Add(weight);
            characteristic.SpecNumerics.SetValue(numerics);
            ServerInterface plantDesign = new ServerInterface(new ElredorActivityContext(Connection(), ""));
            plantDesign.PlantObjectTechnicalSpecificationManagement.SaveTechnicalObjectSpecification(ref characteristic);
            // a design part's characteristic, which the export's query (LU_NAME like 'Plant%', not 'PlantArticle') leaves out
            TechnicalObjectSpecification partCharacteristic = new TechnicalObjectSpecification();
            partCharacteristic.KeyRef.SetValue("KEYA=DP-100^");
            partCharacteristic.LuName.SetValue("PlantArticle");
            partCharacteristic.TechnicalClass.SetValue("PUMPS");
            plantDesign.PlantObjectTechnicalSpecificationManagement.SaveTechnicalObjectSpecification(ref partCharacteristic);

            // The Single call on ObjectTechnicalSpecification proves that only one characteristic,
            // the plant object's, was exported.
            configuration.ExportAnalyseImport(package =>
            {
                XElement pump = package.Elements("Object").Single(o => (string)o.Element("KeyA") == "PUMP-01");
                XElement specification = package.Elements("ObjectTechnicalSpecification").Single();
                // The specification's first two children are the object's ID and the technical
                // class.
                Assert.Equal(new[] { (string)pump.Attribute("ID"), "PUMPS" }, specification.Elements().Take(2).Select(e => e.Value).ToArray());
                // Only Attribute was set on the saved row, so NUMERIC in the package comes from
                // the export, not from the saved data.
                Assert.Equal(new[] { "WEIGHT", "NUMERIC" }, specification.Descendants("TechnicalAttributeValue").Single().Elements().Select(e => e.Value).ToArray());
            });
            // The import of object technical specifications must appear in the server log.
            Assert.Contains("INVOKE alice PlantObjectTechnicalSpecificationManagement.ImportObjectTechnicalSpecs", program.server.Log);
        }

        /// <summary>
        /// The Document class branch exports nothing when the server has no class, and one class
        /// with code and name once one is saved.
        /// </summary>
        [Fact]
        public void DocumentClassesExportAndAreReadBack()
        {
            SetUp("DocumentClass");
            // with nothing on the server the branch finishes with an empty package
            configuration.ExportAnalyseImport(package => Assert.Empty(package.Elements()));
            // The count stub is set only after the empty run, so that run did not have it.
            program.server.SetPlsqlRows("SELECT count(*) FROM DOC_CLASS", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            Weltador.Application.DocumentManagement.DocumentClass documentClass = new Weltador.Application.DocumentManagement.DocumentClass();
            documentClass.DocClass.SetValue("DWG");
            documentClass.DocName.SetValue("Drawing");
            // Document classes are saved through the document management interface rather than the
            // plant-design one.
            new Weltador.Application.DocumentManagement.ServerInterface(new ElredorActivityContext(Connection(), "")).DocClassManagement.SaveDocumentClass(ref documentClass);

            // The document class element's children are exactly its code and name, in that order.
            string report = configuration.ExportAnalyseImport(package =>
                Assert.Equal(new[] { "DWG", "Drawing" }, package.Elements("DocumentClass").Single().Elements().Select(e => e.Value).ToArray()));
            // The report counts the one saved document class with no errors.
            Assert.Contains("'Document class' - 1 rows, 0 errors", report);
        }
    }
}
