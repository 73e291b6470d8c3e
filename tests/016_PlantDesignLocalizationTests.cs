/*
 * Checks LocalizeEngine against a language file for the language code t016, written into the
 * language folder under the application's startup path. It also checks the built-in texts used
 * when a language has no file. A form's caption is looked up as the form name plus FormName, and
 * each control's text as the form name, a dot and the control's Name, searched through nested
 * containers. LoadString fills numbered placeholders from its extra arguments.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.XmlLocalization;
using Xunit;

namespace Weltador.Tests.Part016
{
   public class PlantDesignLocalizationTests : IDisposable
   {
      private readonly string languageFile = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "language"),
         "WELTADORAssetInformationIntegrationManagerTranst016.xml");

      public PlantDesignLocalizationTests()
      {
         Directory.CreateDirectory(Path.GetDirectoryName(languageFile));
         // The layout the translation tool (041) writes: declaration, TextDefinition, Context, Attribute/Text.
         File.WriteAllText(languageFile, @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>
<TextDefinition version=""1.0"" language=""t016"" module=""AIIM"" type=""VC"">
  <Context name=""Strings"" type=""Strings"">
    <Property name=""actual_type"">Strings</Property>
    <Attribute name=""JobForm.FormName""><Text>Auftrag</Text></Attribute>
    <Attribute name=""JobForm.labelName""><Text>Name</Text></Attribute>
    <Attribute name=""JobForm.labelInner""><Text>Innen</Text></Attribute>
    <Attribute name=""TEXT_ROW""><Text>Zeile {1} von {2}, wieder {1}</Text></Attribute>
  </Context>
</TextDefinition>");
      }

      public void Dispose()
      {
         // Only the file is deleted; the language folder stays.
         File.Delete(languageFile);
      }

      [Fact]
      public void TranslatesAFormAndItsNestedControlsFromTheLanguageFile()
      {
         var engine = new LocalizeEngine("t016");
         using (var form = new Form())
         {
            var labelName = new Label { Name = "labelName", Text = "designer" };
            var panel = new Panel { Name = "panel" };
            var labelInner = new Label { Name = "labelInner", Text = "designer" };
            var labelOther = new Label { Name = "labelOther", Text = "kept" };
            panel.Controls.Add(labelInner);
            form.Controls.Add(labelName);
            form.Controls.Add(panel);
            form.Controls.Add(labelOther);

            engine.TranslateForm("JobForm", form);

            Assert.Equal("Auftrag", form.Text);
            Assert.Equal("Name", labelName.Text);
            Assert.Equal("Innen", labelInner.Text);
            Assert.Equal("kept", labelOther.Text);
         }
         // Placeholders are one-based and may repeat: {1} takes "3" and {2} takes "9", so "3"
         // appears twice.
         Assert.Equal("Zeile 3 von 9, wieder 3", engine.LoadString("TEXT_ROW", "3", "9"));
      }

      [Fact]
      public void KeysMissingFromTheLanguageFileFallBackToTheBuiltInTexts()
      {
         // "en" has no language file here: every lookup goes to the embedded LanguageGeneral texts.
         var engine = new LocalizeEngine("en");
         // A key found nowhere gives an empty string, not the key and not null.
         Assert.Equal("", engine.LoadString("TEXT_NOT_THERE"));
         Assert.Equal("", engine.GetTermValue("TEXT_NOT_THERE"));
         using (var form = new Form { Text = "designer" })
         {
            engine.TranslateForm("NoSuchForm", form);
            // A form with no caption entry gets an empty caption, whereas a control with no entry
            // keeps its own text.
            Assert.Equal("", form.Text);
         }
         // The status bar's text after log-on, with the user and server as the program passes them.
         Assert.Equal("Connected as ALICE to http://host/", engine.LoadString("TEXT_STATUS_CONNECT", "ALICE", "http://host/"));
         // Enumeration names that differ only in case read the one text the compiled resources keep for both.
         Assert.Equal("Class", engine.GetTermValue("AIBOType.Class"));
         Assert.Equal("Class", engine.GetTermValue("AIBOType.CLASS"));
         Assert.Equal("Imported", engine.LoadString("AIBusinessObjectImportState.Imported"));
         Assert.Equal("Updated", engine.LoadString("AIBusinessObjectImportState.Updated"));
         // LoadString ignores case in the same way GetTermValue does, so the lower-case
         // enumeration name finds the Error text.
         Assert.Equal("Error", engine.LoadString("AIBusinessObjectImportState.error"));
         // GetResourceSet with InvariantCulture, true, true loads the embedded invariant texts,
         // creating the set if needed and falling back to parent cultures.
         foreach (System.Collections.DictionaryEntry entry in new LanguageGeneral().GetResources().GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true))
         {
            string key = (string)entry.Key, value = (string)entry.Value;
            // No text may begin with its own key, so an entry that only repeats its key fails
            // here.
            Assert.False(value.StartsWith(key), key);
            // a text is words, not the identifier it names (menuItemCheckAll, DesignObject, PltName, CLASS, Denom1)
            Assert.False(value == key.Substring(key.LastIndexOf('.') + 1) && !System.Text.RegularExpressions.Regex.IsMatch(value, "^[A-Z]?[a-z]+$"), key);
         }
      }
   }
}
