/*
 * Writes a BusinessObjectManager's objects and relation to an instance XML file and reads them
 * into a second manager, using the schema TestSchema.Write puts in a per-test temp folder. The
 * serializer's direction follows the call: on the writer, Deserialize builds XML from its manager
 * and SaveAs stores it; on the reader, Open loads the file and Serialize fills its manager. The
 * second test collects the schema's ValidationMessage events while ValidateInstance reads a
 * hand-written file.
 */
using System;
using System.IO;
using System.Xml;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.XmlLocalization;
using Xunit;
using XmlSerializer = Weltador.Application.PlantDesign.XmlSerialization.XmlSerialization;

namespace Weltador.Tests.Part016
{
   public class PlantDesignInstanceTests : IDisposable
   {
      private readonly string dir = Path.Combine(Path.GetTempPath(), "aiim-" + Guid.NewGuid().ToString("N"));

      public PlantDesignInstanceTests()
      {
         Directory.CreateDirectory(dir);
      }

      public void Dispose()
      {
         Directory.Delete(dir, true);
      }

      [Fact]
      public void InstanceModelGoesToInstanceXmlAndBack()
      {
         AISchema schema = new AISchema(TestSchema.Write(dir));
         var manager = new BusinessObjectManager(schema);
         manager.ClearContent();
         BusinessObjectInstance standard = TestSchema.Add(manager, "Standard", "Standard", "STD1", "Description", "Main standard");
         BusinessObjectInstance pumps = TestSchema.Add(manager, "Class", "Class", "PUMPS", "Standard", standard.BusinessObjectID);
         BusinessObjectInstance pump = TestSchema.Add(manager, "Object", "KeyA01", "PUMP-01");
         BusinessObjectInstance area = TestSchema.Add(manager, "Object", "KeyA01", "AREA-1");
         // The relation is built from the schema's ObjectFunction definition, and its Source and
         // Target hold the business object IDs of the area and the pump.
         var function = new BusinessObjectRelationInstance(schema["ObjectFunction"] as AIBusinessObjectRelation);
         function.Source.Value = area.BusinessObjectID;
         function.Target.Value = pump.BusinessObjectID;
         manager.BusinessObjectRelations.Add(function);
         string path = Path.Combine(dir, "Export.xml");

         var writer = new XmlSerializer { BusinessObjectManager = manager };
         writer.Deserialize();
         writer.SaveAs(path);

         var read = new BusinessObjectManager(schema);
         var reader = new XmlSerializer { BusinessObjectManager = read };
         Assert.True(reader.Open(path));
         reader.Serialize();

         // Both objects come back, and FindGUIDForObject finds each by type, key property and key
         // value with the ID it had before export, so IDs are carried in the XML rather than
         // generated again.
         Assert.Equal(2, read.BusinessObjects[AIBusinessObjectType.Object].Length);
         Assert.Equal(standard.BusinessObjectID, read.FindGUIDForObject(AIBusinessObjectType.Standard, "Standard", "STD1", null));
         Assert.Equal(pump.BusinessObjectID, read.FindGUIDForObject(AIBusinessObjectType.Object, "KeyA01", "PUMP-01", null));
         // The class's Standard property still holds the standard's ID, so references between
         // objects survive the round trip.
         Assert.Equal(standard.BusinessObjectID, read.FindObjectByGUID(AIBusinessObjectType.Class, pumps.BusinessObjectID).Properties["Standard"].Value);
         BusinessObjectInstance standardBack = read.FindObjectByGUID(AIBusinessObjectType.Standard, standard.BusinessObjectID);
         Assert.Equal("Main standard", standardBack.Properties["Description"].Value);
         // Objects read from a file arrive in the Added state.
         Assert.Equal(AIBusinessObjectState.Added, standardBack.State);
         BusinessObjectRelationInstance back = read.BusinessObjectRelations[AIBusinessObjectType.ObjectFunction][0];
         Assert.Equal(area.BusinessObjectID, back.Source.Value);
         Assert.Equal(pump.BusinessObjectID, back.Target.Value);
      }

      [Fact]
      public void AnEditedPackageIsValidatedWithItsWarnings()
      {
         AISchema schema = new AISchema(TestSchema.Write(dir));
         schema.Translator = new LocalizeEngine("en");
         var messages = new System.Collections.Generic.List<string>();
         // The Translator is set before validation, and each message is kept as the object's name,
         // a colon and the text.
         schema.ValidationMessage += (sender, e) => messages.Add(e.ObjectName + ": " + e.Message);
         // a standard that lost its ID, and a pump whose key line was copied
         string path = Path.Combine(dir, "Edited.xml");
         File.WriteAllText(path, "<AIInstances schema=\"Test\" version=\"1.0\"><Standard><Standard>STD2</Standard></Standard>" +
            "<Object ID=\"O1\"><KeyA01>PUMP-01</KeyA01><KeyA01>PUMP-01</KeyA01></Object></AIInstances>");

         // ValidateInstance still returns true: the missing ID is only reported as a message, and
         // the repeated KeyA01 element produces no message at all.
         Assert.True(schema.ValidateInstance(path));
         Assert.Equal(new[] { "Standard(): The ID is missing." }, messages);
      }
   }
}
