using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   # region Class Decoration Attributes


   /// <summary>
   /// ElredorEntity is a class attribute containing information about which entity a class is handling.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
   public sealed class ElredorEntityAttribute : Attribute
   {
      string entity;

      /// <summary>
      /// Constructor for the class entity attribute.
      /// </summary>
      /// <param name="entity">The entity name.</param>
      public ElredorEntityAttribute(string entity)
      {
         this.entity = entity;
      }

      /// <summary>
      /// The entity name.
      /// </summary>
      public string Entity
      {
         get { return this.entity; }
      }
   }


   /// <summary>
   /// ElredorFormLevel is a class attribute containing information about if a class is supposed to be an extensible class.
   /// Extensible is used for presentation logic classes that provide hooks for third party developers to add program
   /// code to the existing presentation logic of a form. It also includes an option for writing an empty presentation
   /// logic class for a form without sub-classing.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
   public sealed class ElredorFormLevelAttribute : Attribute
   {
      private ElredorFormLevelType formLevelType;

      /// <summary>
      /// Constructor for the class level attribute.
      /// </summary>
      /// <param name="formLevelType">Indicates whether the class is of type extensible, sub or unelevated.</param>
      public ElredorFormLevelAttribute(ElredorFormLevelType formLevelType)
		{
			this.formLevelType = formLevelType;
		}

      /// <summary>
      /// Indicates whether the class is of type extensible, sub or unelevated.
      /// </summary>
      public ElredorFormLevelType FormLevelType
      {
         get
         {
            return this.formLevelType;
         }
      }
   }

   /// <summary>
   /// Class Level attribute that stores information of what kind of edit type (Edit/Interactive etc...)
   /// Should be used for task based RCs (such as Wizards)
   /// </summary>
   [AttributeUsage(AttributeTargets.Class)]
   public sealed class ElredorFeatureInfoAttribute : Attribute
   {
      private string title;
      private ElredorPageEditType editType;

      /// <summary>
      /// Creates atribute with editType
      /// </summary>
      /// <param name="editType">Editing type of the object refered to</param>
      public ElredorFeatureInfoAttribute(ElredorPageEditType editType)
      {
         this.editType = editType;
      }

      /// <summary>
      /// Creates atribute with title and editType
      /// </summary>
      /// <param name="title">Clarifying name to object</param>
      /// <param name="editType">Editing type of the object refered to</param>
      public ElredorFeatureInfoAttribute(string title, ElredorPageEditType editType)
      {
         this.title = title;
         this.editType = editType;
      }

      /// <summary>
      /// Set the title (clarifying name) of this object
      /// </summary>
      public string Title
      {
         get
         {
            return title;
         }
      }

      /// <summary>
      /// Edittype defines the chart for this object, browse or edit
      /// </summary>
      public ElredorPageEditType EditType
      {
         get
         {
            return editType;
         }
      }

   }

   /// <summary>
   /// Class Level attribute that stores information if a RC can be the home page (first page) in the view it handles.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class)]
   public sealed class ElredorHomeForViewsAttribute : Attribute
   {
      private List<string> viewList;
      private bool defaultHome = false;
      private bool overrideDefaultHome = false;

      /// <summary>
      /// Create the attribute using a comma separated string.
      /// </summary>
      /// <param name="homeForViews">A comma separated string of view names.</param>
      /// <param name="defaultHome">True if this RC is the default RC for the specified view. False otherwise.</param>
      /// <param name="overrideDefaultHome">True if the attribute should override the previously specified default home.</param>
      public ElredorHomeForViewsAttribute(string homeForViews, bool defaultHome, bool overrideDefaultHome)
      {
         this.viewList = SplitIntoList(homeForViews);
         this.defaultHome = defaultHome;
         this.overrideDefaultHome = overrideDefaultHome;
      }

      /// <summary>
      /// The list of view names that this RC can be the home page for. This list contains view and version string.
      /// </summary>
      public List<string> HomeForViews
      {
         get
         {
            return this.viewList;
         }
      }

      /// <summary>
      /// True if this RC should be the default home for the view. False if this RC can be home page. 
      /// </summary>
      public bool DefaultHome
      {
         get
         {
            return this.defaultHome;
         }
      }

      /// <summary>
      /// True if the attribute should override the previously specified default home.
      /// </summary>
      public bool OverrideDefaultHome
      {
         get
         {
            return this.overrideDefaultHome;
         }
      }

      /// <summary>
      /// Helper function to split comma separated string into list of strings, each trimmed.
      /// </summary>
      private static List<string> SplitIntoList(string commaSeparatedList)
      {
         // Null or empty input gives an empty list; otherwise parts are trimmed but empty parts
         // are kept, so "a,,b" gives three items.
         if (commaSeparatedList == null || commaSeparatedList == String.Empty)
            return new List<string>(0);


         string[] parts = commaSeparatedList.Split(',');

         List<string> list = new List<string>(parts.Length);
         foreach (string s in parts)
            list.Add(s.Trim());

         return list;
      }
   }

   /// <summary>
   /// Class Level attribute that instructs the Client about special security requirements related to 
   /// this form/presentation obect. Requirements like Admin User Group, and communication settings.
   /// Multiple requirements of the same type for one form is possible and can be added by using 
   /// several instances of the attribute.
   /// 
   /// Defined requirements are additive. A usergroup required is in addition to all defined
   /// required usergroups for other instances of the attribute.
   /// 
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorSecurityRequirementsAttribute : Attribute
   {
      private ElredorSecurityRequirementType type;
      private List<string> requirementsList;
      private bool required;

      /// <summary>
      /// Create the attribute using a comma separated string.
      /// Requirement is considered to be required. 
      /// </summary>
      /// <param name="type">Defining wich type of requirements are described by this attribute instance.</param>
      /// <param name="securityRequirements">A comma separated string of security requirement </param>
      public ElredorSecurityRequirementsAttribute(ElredorSecurityRequirementType type, string securityRequirements)
      {
         this.type = type;
         this.requirementsList = SplitIntoList(securityRequirements);
         this.required = true;
      }

      /// <summary>
      /// Create the attribute using a comma separated string.
      /// </summary>
      /// <param name="type">Defining wich type of requirements are described by this attribute instance.</param>
      /// <param name="securityRequirements">A comma separated string of security requirement (usergroup)</param>
      /// <param name="required">True if the specified requirements are required, false if they are recommended.</param>
      public ElredorSecurityRequirementsAttribute(ElredorSecurityRequirementType type, string securityRequirements, bool required)
      {
         this.type = type;
         this.requirementsList = SplitIntoList(securityRequirements);
         this.required = required;
      }

      /// <summary>
      /// Helper function to split comma separated string into list of strings, each trimmed.
      /// </summary>
      private static List<string> SplitIntoList(string commaSeparatedList)
      {
         // Null or empty input gives an empty list; empty parts are kept.
         if (commaSeparatedList == null || commaSeparatedList == String.Empty)
            return new List<string>(0);


         string[] parts = commaSeparatedList.Split(',');

         List<string> list = new List<string>(parts.Length);
         foreach (string s in parts)
            list.Add(s.Trim());

         return list;
      }

      /// <summary>
      /// A list of the security requirements as strings.
      /// </summary>
      public List<string> SecurityRequirements
      {
         get
         {
            return this.requirementsList;
         }
      }

      /// <summary>
      /// True if the security requirements are required. False if they are merely suggested.
      /// </summary>
      public bool Required
      {
         get
         {
            return this.required;
         }
      }

      /// <summary>
      /// The requirement type as specified in the constructor.
      /// </summary>
      public ElredorSecurityRequirementType SecurityRequirementType
      {
         get
         {
            return this.type;
         }
      }
   }

   # endregion
}
