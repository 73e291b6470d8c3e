/*
 * A component, hidden from the designer, that holds one display string together with translation
 * settings (term ID, usage ID, display-name type) and an arbitrary tag. The constructor overloads
 * that take a container first set the fields through their chained constructor and then register
 * with the container. Translate replaces the text outright, while ToString and Format read
 * whatever text is current.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   [ToolboxItem(false), DesignTimeVisible(false)]
   public class ElredorTranslatableText : Component, IElredorTranslatable
   {
      private object tag;
      private string text;
      private string termID;
      private string termUsageID;
      /// <summary>
      /// ShortName matches the DefaultValue attribute on DisplayNameType, so the designer writes
      /// this property only after it has been changed.
      /// </summary>
      private TermDisplayNameTypeEnum displayNameType = TermDisplayNameTypeEnum.ShortName;

      public ElredorTranslatableText()
      {
         text = null;
      }

      public ElredorTranslatableText(System.ComponentModel.IContainer container)
         : this()
      {
         // The chained this() call has already run, so a null container throws before anything is
         // added.
         if (container == null)
            throw new ArgumentNullException("container");

         container.Add(this);
      }

      /// <summary>
      /// The text is stored directly, while TermID and the display type go through their property
      /// setters.
      /// </summary>
      public ElredorTranslatableText(string text, string TermID, TermDisplayNameTypeEnum displayType)
      {
         this.text = text;
         this.TermID = TermID;
         this.DisplayNameType = displayType;
      }

      public ElredorTranslatableText(string text, string TermID, TermDisplayNameTypeEnum displayType, System.ComponentModel.IContainer container)
         : this(text, TermID, displayType)
      {
         if (container == null)
            throw new ArgumentNullException("container");

         container.Add(this);
      }

      public ElredorTranslatableText(string value)
      {
         text = value;
      }

      public ElredorTranslatableText(string value, System.ComponentModel.IContainer container)
         : this(value)
      {
         if (container == null)
            throw new ArgumentNullException("container");

         container.Add(this);
      }

      public override string ToString()
      {
         // Returns null when no text was supplied.
         return text;
      }

      [Browsable(true), Category("Misc"), DefaultValue(null)]
      public string Text
      {
         get
         {
            return text;
         }
         set
         {
            if (text != value)
            {
               text = value;
            }
         }
      }

      [Category("Misc"), Browsable(true), DefaultValue(null)]
      public object Tag
      {
         get { return tag; }
         set { tag = value; }
      }

      /// <summary>
      /// The current text serves as the composite format string. For example, "{0} of {1}" with
      /// {"3","5"} gives "3 of 5". Null text makes string.Format throw ArgumentNullException.
      /// </summary>
      public string Format(string[] args)
      {
         return string.Format(text, args);
      }

      #region TranslatableText Members

      [Category("Translation"), Browsable(true), DefaultValue(null)]
      public string TermID
      {
         get
         {
            return termID;
         }
         set
         {
            this.termID = value;
         }
      }

      [Category("Translation"), Browsable(true), DefaultValue(TermDisplayNameTypeEnum.ShortName)]
      public TermDisplayNameTypeEnum DisplayNameType
      {
         get
         {
            return displayNameType;
         }
         set
         {
            displayNameType = value;
         }
      }

      /// <summary>
      /// Browsable(false) keeps this property out of the property grid, unlike TermID.
      /// </summary>
      [Category("Translation"), Browsable(false), DefaultValue(null)]
      public string TermUsageID
      {
         get
         {
            return termUsageID;
         }
         set
         {
            this.termUsageID = value;
         }
      }
      #endregion TranslatableText Members
      #region IElredorTranslatable Members


      [Obsolete("Obsolete - TODO: Is ElredorTranslatableText no longer IElredorTranslatable? or remove this method from IElredorTranslatable?")]
      public void Translate(string translation)
      {
         // The untranslated text is overwritten and not kept.
         this.text = translation;
      }

      #endregion
   }
}
