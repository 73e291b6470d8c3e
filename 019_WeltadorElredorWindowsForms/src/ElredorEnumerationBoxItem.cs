/*
 * Holds one entry of an ElredorEnumerationBox as a pair of strings, Text and Value, with a
 * display-name type that starts as ShortName and a reference to the owning box given at
 * construction.
 */
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms {
   internal class ElredorEnumerationBoxItem : IElredorTranslatable {
      private string text;
      private string value;
      private ElredorEnumerationBox owner = null;

      /// <summary>
      /// Category, Browsable and DefaultValue(null) show Text in the designer's property grid,
      /// where null counts as its default value.
      /// </summary>
      [Category("Misc")]
      [DefaultValue(null)]
      [Browsable(true)]
      public string Text {
         get {
            return text;
         }
         set {
            text = value;
         }
      }

      [Category("Misc")]
      [DefaultValue(null)]
      [Browsable(true)]
      public string Value {
         get {
            return value;
         }
         set {
            // The "this." qualifier is needed because inside a setter "value" means the incoming
            // argument, which hides the field of the same name.
            this.value = value;
         }
      }

      private TermDisplayNameTypeEnum displayNameType = TermDisplayNameTypeEnum.ShortName;

      public ElredorEnumerationBoxItem(ElredorEnumerationBox owner) {
         this.owner = owner;
      }

      public TermDisplayNameTypeEnum DisplayNameType {
         get {
            return displayNameType;
         }
         set {
            displayNameType = value;
         }
      }

      #region IElredorTranslatable Members

      public void Translate(string translation) {
      }

      #endregion

   }
}
