/*
 * Defines the attributes through which a class registers as a window for a view and entity, as a
 * dynamic tab page or wizard page under a parent object, as a task parameter sheet or report
 * dialog, or as a target for dynamic menus. It also defines a marker for page URL parameters. Each
 * attribute only stores its constructor arguments in read-only properties. The shorter
 * constructors chain to the longest one and supply empty strings, None, false or null for what
 * they omit.
 */
using System;

namespace Weltador.Elredor.ApplicationForms
{
   /// <summary>
   /// Carries no data; only its presence on a property has meaning.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property)]
   public sealed class ElredorPageUrlParameter : Attribute
   {
      public ElredorPageUrlParameter()
      {
      }
   }


   /// <summary>
   /// AllowMultiple allows several registrations on one class, each with its own view, entity and
   /// flags.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorWindowRegistrationAttribute : Attribute
   {
      /// <summary>
      /// Every shorter constructor ends in the four-argument one, so
      /// [ElredorWindowRegistrationAttribute("V")] gives Entity string.Empty, Flags None and
      /// OverrideDefaultHome false.
      /// </summary>
      public ElredorWindowRegistrationAttribute(string view) : this(view, string.Empty)
      {
      }

      public ElredorWindowRegistrationAttribute(string view, ElredorWindowRegistrationFlags flags) : this(view, string.Empty, flags)
      {
      }

      public ElredorWindowRegistrationAttribute(string view, string entity) : this(view, entity, ElredorWindowRegistrationFlags.None)
      {
      }

      public ElredorWindowRegistrationAttribute(string view, string entity, ElredorWindowRegistrationFlags flags) : this(view, entity, flags, false)
      {
      }

      public ElredorWindowRegistrationAttribute(string view, string entity, ElredorWindowRegistrationFlags flags, bool overrideDefaultHome)
      {
         View = view;
         Entity = entity;
         Flags = flags;
         OverrideDefaultHome = overrideDefaultHome;
      }

      public string View { get; private set; }

      public string Entity { get; private set; }

      public ElredorWindowRegistrationFlags Flags { get; private set; }

      public bool OverrideDefaultHome { get; private set; }
   }


   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorDynamicTabPageAttribute : Attribute
   {
      /// <summary>
      /// The shorter constructors default windowVersion, tabTag and tabTitle to string.Empty and
      /// isHomePage to false. The parameter order differs between them: the second string is tabTag
      /// in the three- and four-argument forms but windowVersion in the five-argument form.
      /// </summary>
      public ElredorDynamicTabPageAttribute(string parentObject, int ordinal) : this(parentObject, string.Empty, string.Empty, string.Empty, ordinal, false)
      {
      }

      public ElredorDynamicTabPageAttribute(string parentObject, string tabTag, int ordinal) : this(parentObject, string.Empty, tabTag, string.Empty, ordinal, false)
      {
      }

      public ElredorDynamicTabPageAttribute(string parentObject, string tabTag, string tabTitle, int ordinal) : this(parentObject, string.Empty, tabTag, tabTitle, ordinal, false)
      {
      }

      public ElredorDynamicTabPageAttribute(string parentObject, string windowVersion, string tabTag, string tabTitle, int ordinal) : this(parentObject, windowVersion, tabTag, tabTitle, ordinal, false)
      {
      }

      /// <summary>
      /// Passes null for the params array, which C# takes as the array itself. Every shorter
      /// constructor therefore leaves ParentKeyMappings null rather than empty, and a reader of the
      /// property must allow for null.
      /// </summary>
      public ElredorDynamicTabPageAttribute(string parentObject, string windowVersion, string tabTag, string tabTitle, int ordinal, bool isHomePage) : this(parentObject, windowVersion, tabTag, tabTitle, ordinal, isHomePage, null)
      {
      }

      /// <summary>
      /// Mapping strings given after isHomePage are gathered into ParentKeyMappings. With exactly
      /// six arguments, the six-argument constructor is chosen instead, and that yields null.
      /// </summary>
      public ElredorDynamicTabPageAttribute(string parentObject, string windowVersion, string tabTag, string tabTitle, int ordinal, bool isHomePage, params string[] parentKeyMappings)
      {
         ParentObject = parentObject;
         WindowVersion = windowVersion;
         TabTag = tabTag;
         TabTitle = tabTitle;
         Ordinal = ordinal;
         IsHomePage = isHomePage;
         ParentKeyMappings = parentKeyMappings;
      }

      /// <summary>
      /// Parent object handled by parent client, this could also be a dynamic parent registration inside the same RC. 
      /// Format: view=".." see=".." filter=".."       
      /// </summary>
      public string ParentObject { get; private set; }

      public string WindowVersion { get; private set; }

      public string TabTag { get; private set; }

      public string TabTitle { get; private set; }

      public int Ordinal { get; private set; }

      public bool IsHomePage { get; private set; }

      /// <summary>
      /// The default mapping is defined in the registration. 
      /// If there is no default mapping then a custom mapping can also be defined. 
      /// Format ChildObjectField1:ParentSourceField1,ChildObjectField2:ParentSourceField2
      /// </summary>
      public string[] ParentKeyMappings { get; private set; }
   }


   /// <summary>
   /// AllowMultiple lets a class name several methods, with one MethodName per instance.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorTaskParameterSheetAttribute : Attribute
   {
      public ElredorTaskParameterSheetAttribute(string methodName)
      {
         MethodName = methodName;
      }

      /// <summary>
      /// The argument(s) on the task that should cause the task parameter sheet to be displayed before the task is executed.
      /// </summary>
      public string MethodName { get; private set; }
   }


   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorWizardPageAttribute : Attribute
   {
      public ElredorWizardPageAttribute(string parentObject, string resourceId, string title)
      {
         ParentObject = parentObject;
         ResourceId = resourceId;
         Title = title;
      }

      /// <summary>
      /// Parent object handled by parent client, this could also be a dynamic parent registration inside the same RC. 
      /// Format: view=".." see=".." filter=".."       
      /// </summary>
      public string ParentObject { get; private set; }

      public string ResourceId { get; private set; }

      public string Title { get; private set; }
   }


   /// <summary>
   /// One instance ties one report id to one dialog type; AllowMultiple lets a class serve several
   /// reports or dialog types.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorReportDialogAttribute : Attribute
   {
      public ElredorReportDialogAttribute(string reportId, ElredorReportDialogType dialogType)
      {
         ReportId = reportId;
         DialogType = dialogType;
      }

      public string ReportId { get; private set; }

      public ElredorReportDialogType DialogType { get; private set; }
   }


   /// <summary>
   /// AllowMultiple is false, so a class carries at most one AllowReadOnly setting.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
   public sealed class ElredorSecurityAllowReadOnlyAttribute : Attribute
   {
      public ElredorSecurityAllowReadOnlyAttribute(bool allowReadOnly)
      {
         AllowReadOnly = allowReadOnly;
      }

      public bool AllowReadOnly { get; private set; }
   }

   /// <summary>
   /// With no arguments, C# passes an empty array, so LogicalUnits is empty rather than null.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorDynamicMenuTargetQuickReport : Attribute
   {
      public ElredorDynamicMenuTargetQuickReport(params string[] logicalUnits)
      {
         LogicalUnits = logicalUnits;
      }

      public string[] LogicalUnits { get; private set; }
   }

   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorDynamicMenuTargetCustomPage : Attribute
   {
      public ElredorDynamicMenuTargetCustomPage(params string[] logicalUnits)
      {
         LogicalUnits = logicalUnits;
      }

      public string[] LogicalUnits { get; private set; }
   }

   /// <summary>
   /// Names pages directly, where the two attributes above name logical units.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorDynamicMenuTargetPage : Attribute
   {
      public ElredorDynamicMenuTargetPage(params string[] pages)
      {
         Pages = pages;
      }

      public string[] Pages { get; private set; }
   }

   /// <summary>
   /// The single Version applies to all pages listed in the same instance; pages for another
   /// version need a separate instance, which AllowMultiple permits.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
   public sealed class ElredorDynamicMenuTargetPageWithVersion : Attribute
   {
      public ElredorDynamicMenuTargetPageWithVersion(string version, params string[] pages)
      {
         Version = version;
         Pages = pages;
      }

      public string Version { get; private set; }

      public string[] Pages { get; private set; }
   }
}
