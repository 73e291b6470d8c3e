/*
 * Drives job J1's configuration branches through export, analysis and import on the main form,
 * against a test server. SetUp stores job properties for the EXPORT and IMPORT processes and saves
 * standard 7 through a ServerInterface. SaveClasses and SaveRelationType save rows on that server
 * and register the count queries the export sends. ExportAnalyseImport runs the export, passes the
 * written Export.xml to a callback that checks or edits it, and saves it back. It then analyses
 * the package, imports it unless told not to, and returns the analysis report. The class owns the
 * program fixture, and PlantDesignPartsTests reuses these helpers through an instance of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Migration;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Xunit;

namespace Weltador.Tests.Part017
{
    /// <summary>
    /// The Export tab's Configuration branches of 045, each exported and its package analysed and imported back.
    /// </summary>
    public class PlantDesignConfigurationTests : IDisposable
    {
        /// <summary>
        /// Internal so the parts tests can reach the server and form helpers through their own
        /// instance of this class. Its lifetime ends in Dispose.
        /// </summary>
        internal readonly PlantDesignProgramTests program = new PlantDesignProgramTests();

        public void Dispose()
        {
            // xUnit builds a new instance for each test and calls Dispose after it, so each test
            // gets a fresh program fixture.
            program.Dispose();
        }

        /// <summary>
        /// Job J1 with standard STD7 (on the server too) picked and the given branches ticked, for export and import.
        /// </summary>
        internal ServerInterface SetUp(params string[] branches)
        {
            // The job set-up runs first, because every property saved below is keyed by J1.
            program.SetUpJob();
            ElredorConnection connection = new ElredorConnection(program.server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            // Each property is saved twice, once for the EXPORT process and once for the IMPORT
            // process, so both tabs see the same standard and ticked branches.
            foreach (string process in new[] { "EXPORT", "IMPORT" })
            {
                properties.SaveJobProperty("J1", process, "STANDARD", "STANDARD", "7");
                properties.SaveJobProperty("J1", process, "STANDARD", "STANDARD_NAME", "STD7");
                // ConfigStandard is ticked along with whatever branches are requested. For
                // example, SetUp("RelationType") saves four CHECKED rows: RelationType and
                // ConfigStandard for each of the two processes.
                foreach (string branch in branches.Concat(new[] { "ConfigStandard" }))
                    properties.SaveJobProperty("J1", process, branch, "CHECKED", "True");
            }
            ServerInterface plantDesign = new ServerInterface(new ElredorActivityContext(connection, ""));
            PlantStandard standard = new PlantStandard();
            // Sequence 7 and name STD7 match the job's STANDARD and STANDARD_NAME properties
            // above, so the standard the job names exists on the server.
            standard.StdSq.SetValue(7);
            standard.StdName.SetValue("STD7");
            standard.Denom1.SetValue("Standard seven");
            plantDesign.PlantStandardManagement.SavePlantStandard(ref standard);
            return plantDesign;
        }

        /// <summary>
        /// Classes PUMP and MOTOR of STD7 on the server, and the count of them that Export reads.
        /// </summary>
        internal void SaveClasses(ServerInterface plantDesign)
        {
            // Registered under the exact query text the export sends, double space included. The
            // count of 2 matches the two classes saved below.
            program.server.SetPlsqlRows("SELECT count(*) FROM PLANT_CLASS where  std_sq = 7", new Dictionary<string, object> { { "COUNT(*)", 2 } });
            foreach (string name in new[] { "PUMP", "MOTOR" })
            {
                PlantClass plantClass = new PlantClass();
                plantClass.StdSq.SetValue(7);
                plantClass.ClassName.SetValue(name);
                plantDesign.PlantClassManagement.SavePlantClass(ref plantClass);
            }
        }

        /// <summary>
        /// Relation type 101 on the server (besides the 16 the program builds in), and the count that Export reads.
        /// </summary>
        internal void SaveRelationType(ServerInterface plantDesign)
        {
            // The count is 1 because only type 101 is in this table. The package in
            // StandardAndRelationTypesExportAndAreReadBack still holds 17 types: 16 built in plus
            // this one.
            program.server.SetPlsqlRows("SELECT count(*) FROM PLANT_OBJECT_RELATION_TYPE", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantObjectRelationType relationType = new PlantObjectRelationType();
            relationType.RelationType.SetValue(101);
            relationType.SuperDescription.SetValue("can feed");
            relationType.SubDescription.SetValue("can be fed by");
            plantDesign.PlantObjectRelationTypeManagement.SavePlantObjectRelationType(ref relationType);
        }

        /// <summary>
        /// Exports J1 in the program, checks (or edits) the package, then analyses and (unless told not to) imports it; gives the analysis' report.
        /// </summary>
        internal string ExportAnalyseImport(Action<XElement> package, bool import = true)
        {
            string report = null;
            // The first delegate walks the form through the three tabs in order. The second
            // returns false for every dialog it is given.
            program.RunMainForm(form =>
            {
                // J1 is made the user's default job before any control loads, so export, analysis
                // and import all act on J1.
                PlantDesignProgramTests.Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                PlantDesignProgramTests.Invoke(form, "LoadControl", "ExportOIP");
                PlantDesignProgramTests.Field<ExecuteOutboundIntegrationPackage>(form, "executeOutboundIntegrationPackage").ToStartExport();
                // Max on the paths picks the name that sorts last among J1's export logs. An error
                // line in that log fails the test before the package is read.
                Assert.DoesNotContain("\tError\t", File.ReadAllText(Directory.GetFiles(Path.Combine(form.DefaultApplicationFilePath, "logs"), "J1_Export_*.log").Max()));
                // The analysis and import below read this same file, so the callback's edits must
                // be written back before AnalyzeIIP is loaded.
                string path = Path.Combine(form.DefaultApplicationFilePath, "xml", "J1", "Export.xml");
                XElement xml = XElement.Load(path);
                package(xml);
                // Without this save, edits made by the callback would not reach the analysis or
                // the import.
                xml.Save(path);
                PlantDesignProgramTests.Invoke(form, "LoadControl", "AnalyzeIIP");
                report = PlantDesignProgramTests.Field<AnalyzeInboundIntegrationPackage>(form, "analyzeInboundIntegrationPackage").ToStartAnalyze();
                // Returns from the form delegate only, so the import is skipped. The report is
                // still checked below.
                if (!import)
                    return;
                PlantDesignProgramTests.Invoke(form, "LoadControl", "ImportIIP");
                PlantDesignProgramTests.Field<ExecuteInboundIntegrationPackage>(form, "executeInboundIntegrationPackage").ToStartImport();
                // Uses the same newest-log rule as the export check, applied to J1's import logs.
                Assert.DoesNotContain("\tError\t", File.ReadAllText(Directory.GetFiles(Path.Combine(form.DefaultApplicationFilePath, "logs"), "J1_Import_*.log").Max()));
            }, dialog => false);
            // Both failure texts are checked whether or not the import ran.
            Assert.DoesNotContain("Object reference", report);
            Assert.DoesNotContain("is not in the file", report);
            return report;
        }

        [Fact]
        public void StandardAndRelationTypesExportAndAreReadBack()
        {
            SaveRelationType(SetUp("RelationType"));

            string report = ExportAnalyseImport(package =>
            {
                // The Standard element holds a child also named Standard that carries the name
                // STD7.
                Assert.Equal("STD7", (string)package.Elements("Standard").Single().Element("Standard"));
                // The added type is exported under the name SUPER101, so the lookup is by that
                // prefixed name and not by 101.
                XElement added = package.Elements("ObjectRelationType").Single(r => (string)r.Element("RelationType") == "SUPER101");
                Assert.Equal("can be fed by", (string)added.Element("SubDescription"));
                // 17 = the 16 built-in types plus type 101.
                Assert.Equal(17, package.Elements("ObjectRelationType").Count());
            });
            // Each branch is checked by row count and error count.
            Assert.Contains("'Configuration standard' - 1 rows, 0 errors", report);
            Assert.Contains("'Relation type' - 17 rows, 0 errors", report);
            // The server log names the user and the import operation it received.
            Assert.Contains("INVOKE alice PlantObjectRelationTypeManagement.ImportPlantObjectRelationTypes", program.server.Log);
        }
        [Fact]
        public void ClassesWithPropertyAndRelationExportAndAreReadBack()
        {
            // RelationType is ticked because the class relation refers to a relation type in the
            // package by ID.
            ServerInterface plantDesign = SetUp("Class", "ClassProperty", "ClassRelation", "RelationType");
            // A count of 0 leaves only the built-in types. Type "1", used by the relation below,
            // is found among them by the assert in the callback.
            program.server.SetPlsqlRows("SELECT count(*) FROM PLANT_OBJECT_RELATION_TYPE", new Dictionary<string, object> { { "COUNT(*)", 0 } });
            SaveClasses(plantDesign);
            PlantClassProperties property = new PlantClassProperties();
            property.StdSq.SetValue(7);
            property.ClassName.SetValue("PUMP");
            property.Name.SetValue("ICON_KEY");
            plantDesign.PlantClassPropertiesManagement.SavePlantClassProperties(ref property);
            PlantClassRelation relation = new PlantClassRelation();
            relation.SuperStdSq.SetValue(7);
            relation.SubStdSq.SetValue(7);
            relation.SuperClass.SetValue("PUMP");
            relation.SubClass.SetValue("MOTOR");
            relation.RelationTypeDb.SetValue("1");
            plantDesign.PlantClassRelationManagement.SavePlantClassRelation(ref relation);

            string report = ExportAnalyseImport(package =>
            {
                // References between package elements use the ID attribute, not the class name.
                // This maps a name to its ID.
                Func<string, string> id = name => (string)package.Elements("Class").Single(c => (string)c.Element("Class") == name).Attribute("ID");
                // The property saved as ICON_KEY appears in the package as "ICON KEY", and its
                // Class element holds PUMP's ID.
                Assert.Equal(id("PUMP"), (string)package.Elements("ClassProperty").Single(p => (string)p.Element("Name") == "ICON KEY").Element("Class"));
                XElement classRelation = package.Elements("ClassRelation").Single();
                // The super and sub references resolve to PUMP and MOTOR, in the order they were
                // saved.
                Assert.Equal(new[] { id("PUMP"), id("MOTOR") }, new[] { (string)classRelation.Element("SuperClass"), (string)classRelation.Element("SubClass") });
                // The relation's RelationType is an ID. Following it leads to the
                // ObjectRelationType whose RelationType is "1", the value saved as RelationTypeDb.
                Assert.Equal("1", (string)package.Elements("ObjectRelationType").Single(r => (string)r.Attribute("ID") == (string)classRelation.Element("RelationType")).Element("RelationType"));
            });
            Assert.Contains("'Class' - 2 rows, 0 errors", report);
            Assert.Contains("'Class property' - 1 rows, 0 errors", report);
            Assert.Contains("'Class relation' - 1 rows, 0 errors", report);
            Assert.Contains("INVOKE alice PlantClassRelationManagement.ImportPlantClassRelations", program.server.Log);
        }

        [Fact]
        public void ClassesOfAnAnalysisWhoseQueryFailsAreNotFoundInsteadOfEndingTheAnalysis()
        {
            ElredorConnection connection = new ElredorConnection(program.server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            // The class driver is built straight from a connection, without the form.
            ClassDriver classes = new MigrationDriver(connection).ClassDriver;
            // the server no longer answers, so the query of the package's class fails
            program.server.Stop();
            // The package rows are an ArrayList of Hashtables, each holding an "Instance" table
            // with CLASSNAME. Here there is one row, for PUMP, and the query runs after the server
            // is stopped.
            classes.QueryClasses(7, new System.Collections.ArrayList { new System.Collections.Hashtable { { "Instance", new System.Collections.Hashtable { { "CLASSNAME", "PUMP" } } } } });
            // The failed query leaves no classes found, and the call returns normally.
            Assert.Equal(0, classes.ClassesInAnalyzeImport.Count);
        }

        [Fact]
        public void IdModelsAndSeparatorExportAndAreReadBack()
        {
            ServerInterface plantDesign = SetUp("IDModel", "ObjectIDModel", "DesignPartIDModel", "IDSeparator");
            SaveClasses(plantDesign);
            // Each of the four tables reports a count of 1, one row per model or separator saved
            // below.
            foreach (string table in new[] { "PLANT_KEY_LABEL_MODEL", "PLANT_CLASS_OBJ_KEY_MODEL", "PLANT_CLASS_ART_KEY_MODEL", "PLANT_STANDARD_FORMAT" })
                program.server.SetPlsqlRows("SELECT count(*) FROM " + table, new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantKeyLabelModel model = new PlantKeyLabelModel();
            model.StdSq.SetValue(7);
            // Model 1 is TAG. The object and design part key models below share ModelSq 1, so both
            // refer to TAG.
            model.ModelSq.SetValue(1);
            model.ModelName.SetValue("TAG");
            plantDesign.PlantKeyLabelModelManagement.SavePlantKeyLabelModel(ref model);
            PlantClassObjKeyModel objectModel = new PlantClassObjKeyModel();
            objectModel.StdSq.SetValue(7);
            objectModel.ModelSq.SetValue(1);
            objectModel.ClassName.SetValue("PUMP");
            plantDesign.PlantClassObjKeyModelManagement.SavePlantClassObjKeyModel(ref objectModel);
            PlantClassArtKeyModel partModel = new PlantClassArtKeyModel();
            partModel.StdSq.SetValue(7);
            partModel.ModelSq.SetValue(1);
            partModel.ClassName.SetValue("MOTOR");
            plantDesign.PlantClassArtKeyModelManagement.SavePlantClassArtKeyModel(ref partModel);
            // PlantIdentitySeperator is spelled here as the type is declared.
            PlantIdentitySeperator separator = new PlantIdentitySeperator();
            separator.StdSq.SetValue(7);
            separator.ClassName.SetValue("PUMP");
            separator.Obj.SetValue("1");
            separator.Art.SetValue("0");
            separator.Prefixa.SetValue("P");
            separator.Sepa1.SetValue("-");
            plantDesign.PlantIdentitySeperatorManagement.SavePlantIdentitySeperator(ref separator);

            string report = ExportAnalyseImport(package =>
            {
                // The model's ID is found by its name. Both class key models must reference that
                // ID, not the name.
                string modelId = (string)package.Elements("KeyLabelModel").Single(m => (string)m.Element("Name") == "TAG").Attribute("ID");
                Assert.Equal(modelId, (string)package.Elements("ClassObjectKeyModel").Single(m => (string)m.Element("Class") == "PUMP").Element("KeyLabelModel"));
                Assert.Equal(modelId, (string)package.Elements("ClassDesignPartKeyModel").Single(m => (string)m.Element("Class") == "MOTOR").Element("KeyLabelModel"));
                XElement separatorElement = package.Elements("IdentitySeparator").Single();
                // The separator's Prefixa and Sepa1 appear in the package as PrefixA and
                // SeparatorA1, holding P and -.
                Assert.Equal(new[] { "PUMP", "P", "-" }, new[] { "Class", "PrefixA", "SeparatorA1" }.Select(n => (string)separatorElement.Element(n)).ToArray());
            });
            // Each of the four branches must report exactly one row and no errors.
            foreach (string branch in new[] { "ID model", "ID separator", "Class object key model", "Class design part key model" })
                Assert.Contains("'" + branch + "' - 1 rows, 0 errors", report);
            Assert.Contains("INVOKE alice PlantKeyLabelModelManagement.ImportKeyLabelModels", program.server.Log);
            Assert.Contains("INVOKE alice PlantIdentitySeperatorManagement.ImportIdentitySeparators", program.server.Log);
        }
    }
}
