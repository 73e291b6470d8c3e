/*
 * Describes parameter sheets, report order and parameter dialogs and customized forms, each with
 * the assembly and class of a factory or the layer it belongs to, and moves all but the custom
 * parameter sheet to and from XML. Serialize writes one wrapper element per object with one child
 * per field through SerializerHelper.WriteValue. The static Deserialize methods walk a reader,
 * starting a new object at each wrapper element and filling its private fields from the children
 * that follow. Values are interned on read, and method names and report ids are upper-cased, so a
 * read does not always return exactly what was written.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Links a parameter sheet to the method name that triggers it and to a factory assembly and
   /// class; the fields are not changed after construction except by the assignments in
   /// Deserialize.
   /// </summary>
   public class ElredorTaskParameterSheetInfo : IElredorSerializable
   {
      private string paramSheet;
      private string methodName;
      private string factoryAssembly;
      private string factoryClass;

      /// <summary>
      /// Lets Deserialize create an empty instance and then assign its private fields from the XML
      /// children.
      /// </summary>
      private ElredorTaskParameterSheetInfo()
      {
      }
      public ElredorTaskParameterSheetInfo(string paramSheet, string methodName, string factoryAssembly, string factoryClass)
      {
         this.paramSheet = paramSheet;
         this.methodName = methodName;
         this.factoryAssembly = factoryAssembly;
         this.factoryClass = factoryClass;
      }

      public string ParameterSheet
      {
         get { return paramSheet; }
      }

      public string MethodName
      {
         get { return methodName; }
      }

      public string FactoryAssembly
      {
         get { return factoryAssembly; }
      }

      public string FactoryClass
      {
         get { return factoryClass; }
      }
      /// <summary>
      /// Writes a TaskParameterSheet element with four children in a fixed order. Other values are
      /// trimmed, so " Sheet1 " is written as Sheet1. A null or empty value becomes a self-closing
      /// element, which Deserialize skips, so it reads back as null.
      /// </summary>
      void IElredorSerializable.Serialize(System.Xml.XmlTextWriter writer)
      {
         writer.WriteStartElement("TaskParameterSheet");

         SerializerHelper.WriteValue(writer, "ParameterSheet", paramSheet);
         SerializerHelper.WriteValue(writer, "MethodName", methodName);
         SerializerHelper.WriteValue(writer, "FactoryAssembly", factoryAssembly);
         SerializerHelper.WriteValue(writer, "FactoryClass", factoryClass);

         writer.WriteEndElement();
      }

      /// <summary>
      /// Reads until the reader has no more nodes, not just to the end of the current element.
      /// Every TaskParameterSheet entry from the reader's position onward therefore goes into one
      /// list, in document order, and unknown element names are ignored.
      /// </summary>
      internal static List<ElredorTaskParameterSheetInfo> Deserialize(System.Xml.XmlReader reader)
      {
         List<ElredorTaskParameterSheetInfo> list = new List<ElredorTaskParameterSheetInfo>();
         ElredorTaskParameterSheetInfo current = null;

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               // Self-closing elements carry no text and are skipped, which leaves the field null;
               // a self-closing TaskParameterSheet also starts no new entry.
               if (!reader.IsEmptyElement)
               {
                  // current is set only here, so a field element must come after its wrapper
                  // element, and fields belong to the latest wrapper. MethodName is upper-cased
                  // before interning, so doTask reads back as DOTASK.
                  if (reader.Name == "TaskParameterSheet")
                  {
                     current = new ElredorTaskParameterSheetInfo();
                     list.Add(current);
                  }
                  else if (reader.Name == "ParameterSheet")
                     current.paramSheet = string.Intern(reader.ReadString());
                  else if (reader.Name == "MethodName")
                     current.methodName = string.Intern(reader.ReadString().ToUpperInvariant());
                  else if (reader.Name == "FactoryAssembly")
                     current.factoryAssembly = string.Intern(reader.ReadString());
                  else if (reader.Name == "FactoryClass")
                     current.factoryClass = string.Intern(reader.ReadString());
               }
            }
         }

         return list;
      }
   }

   /// <summary>
   /// Holds the same kind of data as the task parameter sheet info, but keyed by report id and
   /// naming the order dialog for that report.
   /// </summary>
   public class ElredorReportOrderDialogInfo : IElredorSerializable
   {
      private string orderDialog;
      private string reportId;
      private string factoryAssembly;
      private string factoryClass;

      private ElredorReportOrderDialogInfo()
      {
      }

      public ElredorReportOrderDialogInfo(string orderDialog, string reportId, string factoryAssembly, string factoryClass)
      {
         this.orderDialog = orderDialog;
         this.reportId = reportId;
         this.factoryAssembly = factoryAssembly;
         this.factoryClass = factoryClass;
      }

	   public string OrderDialog
      {
         get { return orderDialog; }
      }

	   public string ReportID
      {
         get { return reportId; }
      }

	   public string FactoryAssembly
      {
         get { return factoryAssembly; }
      }

	   public string FactoryClass
      {
         get { return factoryClass; }
      }

      /// <summary>
      /// The XML name for orderDialog is ReportDialog, and Deserialize matches on that same name;
      /// renaming it on one side alone would leave the field null after a round trip.
      /// </summary>
      void IElredorSerializable.Serialize(System.Xml.XmlTextWriter writer)
      {
         writer.WriteStartElement("ReportOrderDialogEntry");

         SerializerHelper.WriteValue(writer, "ReportId", reportId);
         SerializerHelper.WriteValue(writer, "ReportDialog", orderDialog);
         SerializerHelper.WriteValue(writer, "FactoryAssembly", factoryAssembly);
         SerializerHelper.WriteValue(writer, "FactoryClass", factoryClass);

         writer.WriteEndElement();
      }
      /// <summary>
      /// Uses the same reading loop as the task parameter sheet. It runs to the end of the reader,
      /// starts an entry at each non-empty ReportOrderDialogEntry, skips self-closing elements and
      /// upper-cases ReportId, so r100 reads back as R100.
      /// </summary>
      internal static List<ElredorReportOrderDialogInfo> Deserialize(System.Xml.XmlReader reader)
      {
         List<ElredorReportOrderDialogInfo> list = new List<ElredorReportOrderDialogInfo>();
         ElredorReportOrderDialogInfo current = null;

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (!reader.IsEmptyElement)
               {
                  if (reader.Name == "ReportOrderDialogEntry")
                  {
                     current = new ElredorReportOrderDialogInfo();
                     list.Add(current);
                  }
                  else if (reader.Name == "ReportId")
                     current.reportId = string.Intern(reader.ReadString().ToUpperInvariant());
                  else if (reader.Name == "ReportDialog")
                     current.orderDialog = string.Intern(reader.ReadString());
                  else if (reader.Name == "FactoryAssembly")
                     current.factoryAssembly = string.Intern(reader.ReadString());
                  else if (reader.Name == "FactoryClass")
                     current.factoryClass = string.Intern(reader.ReadString());
               }
            }
         }

         return list;
      }
   }

   /// <summary>
   /// Parallels the order dialog info for the parameter dialog of a report. It shares the ReportId,
   /// FactoryAssembly and FactoryClass element names but uses its own wrapper,
   /// ReportParameterDialogEntry, to start entries.
   /// </summary>
   public class ElredorReportParameterDialogInfo : IElredorSerializable
   {
      private string parameterDialog;
      private string reportId;
      private string factoryAssembly;
      private string factoryClass;

      private ElredorReportParameterDialogInfo()
      {
      }

      public ElredorReportParameterDialogInfo(string parameterDialog, string reportId, string factoryAssembly, string factoryClass)
      {
         this.parameterDialog = parameterDialog;
         this.reportId = reportId;
         this.factoryAssembly = factoryAssembly;
         this.factoryClass = factoryClass;
      }

	   public string ParameterDialog
      {
         get { return parameterDialog; }
      }

	   public string ReportID
      {
         get { return reportId; }
      }

	   public string FactoryAssembly
      {
         get { return factoryAssembly; }
      }

	   public string FactoryClass
      {
         get { return factoryClass; }
      }

      void IElredorSerializable.Serialize(System.Xml.XmlTextWriter writer)
      {
         writer.WriteStartElement("ReportParameterDialogEntry");

         SerializerHelper.WriteValue(writer, "ReportId", reportId);
         SerializerHelper.WriteValue(writer, "ParameterDialog", parameterDialog);
         SerializerHelper.WriteValue(writer, "FactoryAssembly", factoryAssembly);
         SerializerHelper.WriteValue(writer, "FactoryClass", factoryClass);

         writer.WriteEndElement();
      }
      /// <summary>
      /// Works like the other Deserialize methods. Because the field element names match those of
      /// the order dialog entries, only the wrapper name decides which entries this method creates.
      /// </summary>
      internal static List<ElredorReportParameterDialogInfo> Deserialize(System.Xml.XmlReader reader)
      {
         List<ElredorReportParameterDialogInfo> list = new List<ElredorReportParameterDialogInfo>();
         ElredorReportParameterDialogInfo current = null;

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (!reader.IsEmptyElement)
               {
                  if (reader.Name == "ReportParameterDialogEntry")
                  {
                     current = new ElredorReportParameterDialogInfo();
                     list.Add(current);
                  }
                  else if (reader.Name == "ReportId")
                     current.reportId = string.Intern(reader.ReadString().ToUpperInvariant());
                  else if (reader.Name == "ParameterDialog")
                     current.parameterDialog = string.Intern(reader.ReadString());
                  else if (reader.Name == "FactoryAssembly")
                     current.factoryAssembly = string.Intern(reader.ReadString());
                  else if (reader.Name == "FactoryClass")
                     current.factoryClass = string.Intern(reader.ReadString());
               }
            }
         }

         return list;
      }
   }

   /// <summary>
   /// Holds a custom parameter sheet and its factory only in memory; this class does not implement
   /// IElredorSerializable.
   /// </summary>
   public class ElredorCustomParameterSheetInfo
   {
      private string parameterSheetName;
      private string factoryAssembly;
      private string factoryClass;

      public ElredorCustomParameterSheetInfo(string customParameterSheetName, string factoryAssembly, string factoryClass)
      {
         parameterSheetName = customParameterSheetName;
         this.factoryAssembly = factoryAssembly;
         this.factoryClass = factoryClass;
      }
      public string ParameterSheetName
      {
         get { return parameterSheetName; }
      }

      public string FactoryAssembly
      {
         get { return factoryAssembly; }
      }

      public string FactoryClass
      {
         get { return factoryClass; }
      }
   }

   /// <summary>
   /// Maps an original form name to its customized form within a named layer.
   /// </summary>
   public class ElredorCustomizedFormInfo : IElredorSerializable
   {
      private string originalFormName;
      private string customizedFormName;
      private string layerName;

      /// <summary>
      /// Deserialize starts from these defaults, and skipped self-closing elements leave them in
      /// place. An entry whose LayerName is missing or empty reads back with layer Core, and empty
      /// names read back as string.Empty rather than null.
      /// </summary>
      private ElredorCustomizedFormInfo()
         : this(string.Empty, string.Empty, "Core")
      {
      }

      public ElredorCustomizedFormInfo(string originalFormName, string customizedFormName, string layerName)
      {
         this.originalFormName = originalFormName;
         this.customizedFormName = customizedFormName;
         this.layerName = layerName;
      }

      public string OriginalFormName
      {
         get { return originalFormName; }
      }

      public string CustomizedFormName
      {
         get { return customizedFormName; }
      }

      public string LayerName
      {
         get { return layerName; }
      }

      void IElredorSerializable.Serialize(System.Xml.XmlTextWriter writer)
      {
         writer.WriteStartElement("CustomizedFormsEntry");

         SerializerHelper.WriteValue(writer, "OriginalFormName", originalFormName);
         SerializerHelper.WriteValue(writer, "CustomizedFormName", customizedFormName);
         SerializerHelper.WriteValue(writer, "LayerName", layerName);

         writer.WriteEndElement();
      }

      /// <summary>
      /// Reads to the end of the reader like the other Deserialize methods, but applies no
      /// upper-casing; each value is only interned.
      /// </summary>
      internal static List<ElredorCustomizedFormInfo> Deserialize(System.Xml.XmlReader reader)
      {
         List<ElredorCustomizedFormInfo> list = new List<ElredorCustomizedFormInfo>();
         ElredorCustomizedFormInfo current = null;

         while (reader.Read())
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               if (!reader.IsEmptyElement)
               {
                  if (reader.Name == "CustomizedFormsEntry")
                  {
                     current = new ElredorCustomizedFormInfo();
                     list.Add(current);
                  }
                  else if (reader.Name == "OriginalFormName")
                     current.originalFormName = System.String.Intern(reader.ReadString());
                  else if (reader.Name == "CustomizedFormName")
                     current.customizedFormName = System.String.Intern(reader.ReadString());
                  else if (reader.Name == "LayerName")
                     current.layerName = System.String.Intern(reader.ReadString());
               }
            }
         }

         return list;
      }
   }
}
