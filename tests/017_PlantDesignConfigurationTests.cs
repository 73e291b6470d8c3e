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
        internal readonly PlantDesignProgramTests program = new PlantDesignProgramTests();

        public void Dispose()
        {
            program.Dispose();
        }

        /// <summary>
        /// Job J1 with standard STD7 (on the server too) picked and the given branches ticked, for export and import.
        /// </summary>
        internal ServerInterface SetUp(params string[] branches)
        {
            program.SetUpJob();
            ElredorConnection connection = new ElredorConnection(program.server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            foreach (string process in new[] { "EXPORT", "IMPORT" })
            {
                properties.SaveJobProperty("J1", process, "STANDARD", "STANDARD", "7");
                properties.SaveJobProperty("J1", process, "STANDARD", "STANDARD_NAME", "STD7");
                foreach (string branch in branches.Concat(new[] { "ConfigStandard" }))
                    properties.SaveJobProperty("J1", process, branch, "CHECKED", "True");
            }
            ServerInterface plantDesign = new ServerInterface(new ElredorActivityContext(connection, ""));
            PlantStandard standard = new PlantStandard();
            standard.StdSq.SetValue(7);
            standard.StdName.SetValue("STD7");
            standard.Denom1.SetValue("Standard seven");
            plantDesign.PlantStandardManagement.SavePlantStandard(ref standard);
            return plantDesign;
        }

        /// <summary>
        /// Exports J1 in the program, checks the package, then analyses and imports it; gives the analysis' report.
        /// </summary>
        internal string ExportAnalyseImport(Action<XElement> package)
        {
            string report = null;
            program.RunMainForm(form =>
            {
                PlantDesignProgramTests.Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                PlantDesignProgramTests.Invoke(form, "LoadControl", "ExportOIP");
                PlantDesignProgramTests.Field<ExecuteOutboundIntegrationPackage>(form, "executeOutboundIntegrationPackage").ToStartExport();
                package(XElement.Load(Path.Combine(form.DefaultApplicationFilePath, "xml", "J1", "Export.xml")));
                PlantDesignProgramTests.Invoke(form, "LoadControl", "AnalyzeIIP");
                report = PlantDesignProgramTests.Field<AnalyzeInboundIntegrationPackage>(form, "analyzeInboundIntegrationPackage").ToStartAnalyze();
                PlantDesignProgramTests.Invoke(form, "LoadControl", "ImportIIP");
                PlantDesignProgramTests.Field<ExecuteInboundIntegrationPackage>(form, "executeInboundIntegrationPackage").ToStartImport();
            }, dialog => false);
            Assert.DoesNotContain("Object reference", report);
            Assert.DoesNotContain("is not in the file", report);
            return report;
        }

        [Fact]
        public void StandardAndRelationTypesExportAndAreReadBack()
        {
            ServerInterface plantDesign = SetUp("RelationType");
            program.server.SetPlsqlRows("SELECT count(*) FROM PLANT_OBJECT_RELATION_TYPE", new Dictionary<string, object> { { "COUNT(*)", 1 } });
            PlantObjectRelationType relationType = new PlantObjectRelationType();
            relationType.RelationType.SetValue(101);
            relationType.SuperDescription.SetValue("can feed");
            relationType.SubDescription.SetValue("can be fed by");
            plantDesign.PlantObjectRelationTypeManagement.SavePlantObjectRelationType(ref relationType);

            string report = ExportAnalyseImport(package =>
            {
                Assert.Equal("STD7", (string)package.Elements("Standard").Single().Element("Standard"));
                XElement added = package.Elements("ObjectRelationType").Single(r => (string)r.Element("RelationType") == "SUPER101");
                Assert.Equal("can be fed by", (string)added.Element("SubDescription"));
                Assert.Equal(17, package.Elements("ObjectRelationType").Count());
            });
            Assert.Contains("'Configuration standard' - 1 ", report);
            Assert.Contains("' - 17 ", report);
            Assert.Contains("INVOKE alice PlantObjectRelationTypeManagement.ImportPlantObjectRelationTypes", program.server.Log);
        }
    }
}
