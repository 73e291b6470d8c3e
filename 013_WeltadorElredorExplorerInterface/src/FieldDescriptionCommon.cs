/*
 * Converts field description resources between packed text and lists of FieldDescriptionItem
 * objects, and applies translations to them. ResourceUnpack parses the text with a shared regex,
 * ResourcePack writes items back as ID;State;"value" lines, and TranslationsApply chains the two.
 * Each item keeps an embedded text and state next to its editable ones, so edits can be detected,
 * committed or undone. RTF validity is tested with one lazily created RichTextBox shared by all
 * items.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public class FieldDescriptionCommon
   {
      #region Copied from Weltador.Elredor.ApplicationForms.ElredorFieldDescriptionManager

      public enum FieldDescriptionState
      {
         USED,
         UNUSED
      }

      /// <summary>
      /// One record starts a line with a name free of semicolons, then an optional state and a
      /// quoted value ended by a quote and a carriage return. For example, Name1;UNUSED;"Hi"
      /// followed by CR LF gives Name1, UNUSED and Hi. Singleline lets a value span lines, and a
      /// last record with no CR after its closing quote is not matched.
      /// </summary>
      private static Regex regexSplitCSV = new Regex("^(?<Name>[^;]+);(?<State>[^;]+)?;\"(?<Value>.*?)\"\\r", RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Singleline);
      private static RichTextBox rtfBox;

      /// <summary>
      /// Returns false when assigning the text as RTF throws ArgumentException, and true otherwise.
      /// </summary>
      private static bool ValidateRtfFormat(String rtf)
      {
         if (rtfBox == null)
            rtfBox = new RichTextBox();
         try
         {
            rtfBox.SelectedRtf = rtf;
         }
         catch (ArgumentException)
         {
            return false;
         }
         return true;
      }

      #endregion

      #region Prog/Trans translation methods

      /// <summary>
      /// Returns null, not an empty list, when the input is null or empty or when no record
      /// matches.
      /// </summary>
      public static IList<FieldDescriptionItem> ResourceUnpack(String resourceValue, bool excludeUnused = false)
      {
         if (String.IsNullOrEmpty(resourceValue))
            return null;

         MatchCollection fieldDescriptions = regexSplitCSV.Matches(resourceValue);

         if (fieldDescriptions.Count == 0)
            return null;

         IList<FieldDescriptionItem> items = new List<FieldDescriptionItem>();
         String id;
         FieldDescriptionState state;
         String value;
         foreach (Match match in fieldDescriptions)
         {
            id = match.Groups["Name"].Value;
            value = match.Groups["Value"].Value;
            // The match ignores case, so "unused" gives UNUSED. An absent state, which yields an
            // empty group value, or unknown text falls back to USED.
            if (!Enum.TryParse<FieldDescriptionState>(match.Groups["State"].Value, true, out state))
               state = FieldDescriptionState.USED;
            items.Add(new FieldDescriptionItem(id, value, state));
         }

         return items;
      }

      /// <summary>
      /// With no translations, each item's own Text is written. Otherwise the translation for its
      /// ID is written, or an empty value if that ID has none. AppendLine ends lines with
      /// Environment.NewLine, which is CR LF on Windows, the ending the regex expects.
      /// </summary>
      private static String ResourcePack(IList<FieldDescriptionItem> items, IDictionary<string, string> translations)
      {
         #region Pack a field description data into the standard resource format 

         if (items == null || items.Count == 0)
            return String.Empty;

         StringBuilder sb = new StringBuilder();
         String value;
         String line;

         foreach (FieldDescriptionItem item in items)
         {
            if (translations == null)
            {
               value = item.Text;
            }
            else
            {
               value = translations.ContainsKey(item.ID) ? translations[item.ID] : String.Empty;
            }

            line = String.Format("{0};{1};\"{2}\"", item.ID, item.State, value);
            sb.AppendLine(line);
         }
         return sb.ToString();

         #endregion
      }

      /// <summary>
      /// Gives false and an empty result when there is no input, no translation, or no parsable
      /// record. Example: A;;"x" with {A: "y"} becomes A;USED;"y", since a missing state is written
      /// back as USED.
      /// </summary>
      public static Boolean TranslationsApply(String progResource, IDictionary<string, string> translations, out String translatedResource)
      {
         translatedResource = String.Empty;
         if (String.IsNullOrEmpty(progResource) || translations == null || translations.Count == 0)
            return false;

         IList<FieldDescriptionItem> progItems = ResourceUnpack(progResource, true);
         if (progItems == null || progItems.Count == 0)
            return false;

         translatedResource = ResourcePack(progItems, translations);
         return true;
      }
      #endregion

      #region FieldDescriptionItem class

      /// <summary>
      /// For use on the design layout page - not for view of field description only
      /// </summary>
      public class FieldDescriptionItem
      {
         private FieldDescriptionState state;

      #region Initialization

      public FieldDescriptionItem(String ID, String text, FieldDescriptionState state)
      {
         this.ID = ID;
         // Text and State start equal to their embedded values, so a new item is not edited. State
         // is set first, as setting UNUSED clears Text.
         EmbeddedState = State = state;
         EmbeddedText = Text = text;
      }

      #endregion
      #region IElredorFieldDescriptionItem_new

      public String ID
      {
         get;
         private set;
      }

      public String EmbeddedText
      {
         get;
         private set;
      }

      public FieldDescriptionState EmbeddedState
      {
         get;
         private set;
      }

      public String Text
      {
         get;
         set;
      }

      /// <summary>
      /// An item counts as edited if either Text or State differs from its embedded value.
      /// </summary>
      public Boolean IsEdited
      {
         get { return Text != EmbeddedText || State != EmbeddedState; }
      }

      public Boolean IsEmpty
      {
         get { return String.IsNullOrEmpty(Text); }
      }

      public Boolean IsValidText
      {
         get { return ValidateRtfFormat(Text); }
      }

      public Boolean IsValidEmbeddedText
      {
         get { return ValidateRtfFormat(EmbeddedText); }
      }

      public FieldDescriptionState State
      {
         get
         {
            return state;
         }
         set
         {
            state = value;
            // Setting UNUSED always clears Text. The constructor and Reset set State before Text,
            // so an UNUSED item keeps its embedded text there.
            if (value == FieldDescriptionState.UNUSED)
            {
               Text = String.Empty;
            }
         }
      }

      public String Description
      {
         get;
         set;
      }

      /// <summary>
      /// Makes the current Text and State the new embedded values, so IsEdited turns false
      /// afterwards.
      /// </summary>
      public void Commit()
      {
         if (!IsEdited)
            return;

         EmbeddedText = Text;
         EmbeddedState = State;
      }

      public void Empty()
      {
         // Clears only Text and leaves State unchanged.
         Text = String.Empty;
      }

      public void Reset()
      {
         State = EmbeddedState;
         Text = EmbeddedText;
      }
      #endregion
   }

      #endregion
   }
}
