/*
 * TestSchema writes a small AI schema file and adds business object instances to a manager. The
 * test checks that PluginManager loads the Excel plug-in from a folder, and that the plug-in's
 * serialization exports a package to a workbook and reads it back. Export and import share one
 * IBusinessObjectInstanceSerialization: Deserialize writes the workbook for the current job under
 * the export path. Serialize, after the manager is swapped for an empty one, fills it from that
 * workbook.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Excel;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.PluginManager;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Xunit;

namespace Weltador.Tests.Part016
{
   /// <summary>
   /// A small AI schema with every business object and relation the Excel plug-in writes a sheet for.
   /// </summary>
   internal static class TestSchema
   {
      /// <summary>
      /// Each name becomes a relation whose Source and Target points both refer to Object.
      /// </summary>
      static readonly string[] Relations = { "BaseUnit", "ClassParent", "ObjectFunction", "ObjectLocation", "ObjectProcess",
         "ObjectFrom", "ObjectTo", "ObjectLoop", "ObjectPipe", "ObjectDesignPart" };
      /// <summary>
      /// Each name becomes a business object with a single string property, Name.
      /// </summary>
      static readonly string[] Objects = { "ClassDesignPartKeyModel", "ClassObjectKeyModel", "ClassProperty",
         "ClassRelation", "DesignPart", "DesignPartBillOfMaterial", "DesignPartTechnicalSpecification", "DocumentClass",
         "DocumentDesignPartConnection", "DocumentFile", "DocumentIssue", "DocumentObjectConnection", "DocumentStructure",
         "DocumentTitle", "IdentitySeparator", "KeyLabelModel", "ObjectBillOfMaterial", "ObjectConnection",
         "ObjectRelationType", "ObjectTechnicalSpecification", "Plant", "TechnicalAttributeDefinition",
         "TechnicalAttributeValue", "TechnicalAttributeValueDefinition", "TechnicalClassDefinition",
         "TechnicalClassDesignPartClassRelation", "TechnicalClassObjectClassRelation", "TechnicalClassTemplate",
         "TechnicalGroupDefinition", "TechnicalGroupSpecification", "UnitOfMeasure" };

      public static string Write(string dir)
      {
         var xml = new StringBuilder("<?xml version=\"1.0\"?>\n<AISchema name=\"Test\" description=\"Test schema\" version=\"1.0\">\n");
         // Only Standard has a non-nillable key, and Class's Standard property has the type
         // Standard, which makes its value a standard's ID.
         xml.Append("<AIBusinessObject name=\"Standard\" description=\"Standard\" formatString=\"#Standard#\">" +
            "<AIProperty name=\"Standard\" type=\"string\" length=\"20\" key=\"true\" nillable=\"false\"/>" +
            "<AIProperty name=\"Description\" type=\"string\" length=\"60\"/></AIBusinessObject>\n");
         xml.Append("<AIBusinessObject name=\"Class\" description=\"Class\" formatString=\"#Class#\">" +
            "<AIProperty name=\"Class\" type=\"string\" length=\"20\" key=\"true\"/>" +
            "<AIProperty name=\"Standard\" type=\"Standard\" length=\"0\"/></AIBusinessObject>\n");
         xml.Append("<AIBusinessObject name=\"Object\" description=\"Object\" formatString=\"#KeyA01#\">" +
            "<AIProperty name=\"KeyA01\" type=\"string\" length=\"20\"/></AIBusinessObject>\n");
         foreach (string name in Objects)
            xml.Append("<AIBusinessObject name=\"" + name + "\" description=\"" + name + "\"><AIProperty name=\"Name\" type=\"string\" length=\"60\"/></AIBusinessObject>\n");
         foreach (string name in Relations)
            xml.Append("<AIBusinessObjectRelation name=\"" + name + "\" description=\"" + name + "\"><AIRelationPoint name=\"Source\" type=\"Object\"/><AIRelationPoint name=\"Target\" type=\"Object\"/></AIBusinessObjectRelation>\n");
         xml.Append("</AISchema>\n");
         string path = Path.Combine(dir, "schema.xml");
         File.WriteAllText(path, xml.ToString());
         return path;
      }

      /// <summary>
      /// Arguments alternate between property name and value, so an odd count throws
      /// IndexOutOfRangeException on the last name; the instance is returned so that its
      /// BusinessObjectID can feed later references.
      /// </summary>
      public static BusinessObjectInstance Add(BusinessObjectManager manager, string type, params string[] propertiesAndValues)
      {
         var instance = new BusinessObjectInstance(manager.Schema[type] as AIBusinessObject);
         for (int i = 0; i < propertiesAndValues.Length; i += 2)
            instance.Properties[propertiesAndValues[i]].Value = propertiesAndValues[i + 1];
         manager.BusinessObjects.Add(instance);
         return instance;
      }
   }

   public class PlantDesignPluginTests : IDisposable
   {
      private readonly string dir = Path.Combine(Path.GetTempPath(), "aiim-" + Guid.NewGuid().ToString("N"));

      public PlantDesignPluginTests()
      {
         Directory.CreateDirectory(dir);
      }

      public void Dispose()
      {
         Directory.Delete(dir, true);
      }

      [Fact]
      public void PluginManagerLoadsTheExcelPluginThatConvertsAPackageToAWorkbook()
      {
         string plugins = Path.Combine(dir, "plugins");
         Directory.CreateDirectory(plugins);
         string dll = "039_WeltadorApplicationPlantDesignEx.dll";
         // Only the plug-in DLL is copied into an otherwise empty folder, so exactly one plug-in
         // is found; the folder is passed with a trailing separator.
         File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(plugins, dll));

         var pluginManager = new PluginManager(plugins + Path.DirectorySeparatorChar);

         Assert.Equal(1, pluginManager.Plugins.Count);
         Plugin plugin = pluginManager.Plugins[0];
         Assert.Equal("Basic for Microsoft Excel", plugin.ProductName);

         var manager = new BusinessObjectManager(new AISchema(TestSchema.Write(dir)));
         manager.ClearContent();
         BusinessObjectInstance standard = TestSchema.Add(manager, "Standard", "Standard", "STD1", "Description", "Main standard");
         TestSchema.Add(manager, "Class", "Class", "PUMPS", "Standard", standard.BusinessObjectID);
         TestSchema.Add(manager, "Object", "KeyA01", "PUMP-01");
         // The job's folder is created beforehand, and the workbook is expected at
         // export\J1\J1.xls under dir, with {ApplicationRoot} in ExportPath resolving to
         // DefaultFilePath.
         Directory.CreateDirectory(Path.Combine(dir, "export", "J1"));
         IBusinessObjectInstanceSerialization excel = plugin.BusinessObjectInstanceSerialization;
         excel.BusinessObjectManager = manager;
         excel.Translator = new LocalizeEngine("en");
         excel.DefaultFilePath = dir;
         excel.ExportPath = "{ApplicationRoot}\\export";
         excel.CurrentJob = "J1";
         int finished = 0;
         // The finish event must fire exactly once for one export.
         excel.SerializationFinnish += delegate { finished++; };

         excel.Deserialize();

         Assert.Equal(1, finished);
         // Each business object type gets a sheet under its own name, with headers in row 1 and
         // the first instance in row 2.
         Workbook workbook = new ApplicationClass().Workbooks.Open(Path.Combine(dir, "export", "J1", "J1.xls"));
         Worksheet sheet = (Worksheet)workbook.Worksheets["Object"];
         Assert.Equal("PUMP-01", Convert.ToString(((Range)sheet.Cells[2, 1]).Value2));
         sheet = (Worksheet)workbook.Worksheets["Class"];
         // A trailing asterisk marks the key column's header.
         Assert.Equal("Class*", Convert.ToString(((Range)sheet.Cells[1, 1]).Value2));
         // The class's Standard reference is written as the standard's key STD1, not as its ID.
         Assert.Equal("STD1", Convert.ToString(((Range)sheet.Cells[2, 2]).Value2));
         sheet = (Worksheet)workbook.Worksheets["Standard"];
         Assert.Equal("Standard*", Convert.ToString(((Range)sheet.Cells[1, 1]).Value2));
         Assert.Equal("Main standard", Convert.ToString(((Range)sheet.Cells[2, 2]).Value2));

         // The inbound direction: the workbook read back into an empty package.
         var back = new BusinessObjectManager(manager.Schema);
         excel.BusinessObjectManager = back;
         excel.Serialize();
         Assert.Equal("PUMP-01", back.BusinessObjects[AIBusinessObjectType.Object].Single().Properties["KeyA01"].Value);
         BusinessObjectInstance classBack = back.BusinessObjects[AIBusinessObjectType.Class].Single();
         Assert.Equal("PUMPS", classBack.Properties["Class"].Value);
         // On reading back the key is resolved again, so the class refers to the ID of the
         // standard created in the new manager.
         Assert.Equal(back.FindGUIDForObject(AIBusinessObjectType.Standard, "Standard", "STD1", null), classBack.Properties["Standard"].Value);
      }
   }
}
