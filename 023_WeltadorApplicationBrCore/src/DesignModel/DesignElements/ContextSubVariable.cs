/*
 * Describes a context substitution variable stored in report content and resolves its current
 * value by name. GetValue asks the server accessor from the execution context unless
 * BrStateUtil.DsrdCached is set, in which case it scans the cached Dsrd values instead. Exchange
 * maps all six descriptive properties to child elements of one context_substitution_variable
 * element.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
   public class ContextSubVariable : IReportSerializeable
   {
      /// <summary>
      /// Both paths look the value up by Name, so Name must be set before this is called.
      /// </summary>
      public virtual string GetValue()
      {
         if (!BrStateUtil.DsrdCached)
         {
            IServerAccessor serverAccessor = (IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor));
            return serverAccessor.GetContextSubstitutionVariableValue(Name);
         }
         else
         {
            return ReadCsvFromDsrd(BrExecutionTemplate.Instance.DsrdCache);
         }
      }

      /// <summary>
      /// The loop has no break, so when several entries share the name the last one wins. With no
      /// match the result stays null.
      /// </summary>
      private string ReadCsvFromDsrd(Dsrd dsrd)
      {
         string value = null;
         foreach (DsrdCsvValue csv in dsrd.CsvValues)
         {
            if (csv.CsvName.Equals(Name))
               value = csv.CsvValue;
         }
         return value;
      }
      public string Name { set; get; }
      public string ServerMethod { set; get; }
      public string ImplementationType { set; get; }
      public bool IsTransient { set; get; }
      public string Module { set; get; }
      public string ElredorDataType { set; get; }

      /// <summary>
      /// Maps the stored type text case-insensitively; a null ElredorDataType throws.
      /// </summary>
      public Datatype DataType
      {
         // For example, "Number" and "NUMBER" both give TypeNumber, while any unlisted text such
         // as "int" gives TypeUnknown.
         get
         {
            if (ElredorDataType.ToLowerInvariant().Equals("string"))
            {
               return Datatype.TypeString;
            }
            else if (ElredorDataType.ToLowerInvariant().Equals("number"))
            {
               return Datatype.TypeNumber;
            }
            else if (ElredorDataType.ToLowerInvariant().Equals("date"))
            {
               return Datatype.TypeDate;
            }
            return Datatype.TypeUnknown;
         }
      }

      /// <summary>
      /// The same method writes and reads: each property is handed to the serializer and reassigned
      /// from its result, so the element order here must match the stored order.
      /// </summary>
      public void Exchange(IReportSerializer ser)
       {
           ser.Start("context_substitution_variable");
           Name = ser.Exchange("name", Name);
           ServerMethod = ser.Exchange("server_method", ServerMethod);
           ImplementationType = ser.Exchange("implementation_type", ImplementationType);
           IsTransient = ser.Exchange("is_transient", IsTransient);
           Module = ser.Exchange("module", Module);
           ElredorDataType = ser.Exchange("data_type", ElredorDataType);
           ser.End("context_substitution_variable");
       }
      
   }
}
