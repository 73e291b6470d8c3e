/*
 * Describes a named global report parameter with a description, a type text and a stored value,
 * serialized as one global_parameter element. GetValue does not return the stored Value. It asks
 * the execution context's parameter utility for the parameter's current value by Name.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using System;
using Weltador.Application.Br.Core.DesignModel.DataStructures;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
   public class GlobalParameter : IReportSerializeable
   {
      public GlobalParameter()
      {

      }

      public GlobalParameter(string name, string description, string dataType, string value)
      {
         Name = name;
         Description = description;
         DataType = dataType;
         Value = value;
      }

      public virtual string GetValue()
      {
         return BrExecutionContext.ParameterUtil.GetGlobalParameterValue(Name);
      }

      public string Name { get; set; }
      public string Description { get; set; }
      public string DataType { get; set; }
      public string Value { get; set; }

      /// <summary>
      /// The type text is mapped case-insensitively, for example "Date" to TypeDate and any
      /// unlisted text to TypeUnknown. A null DataType makes ToLowerInvariant throw.
      /// </summary>
      public Datatype ElredorDataType
      {
         get
         {
            if (DataType.ToLowerInvariant().Equals("string"))
            {
               return Datatype.TypeString;
            }
            else if (DataType.ToLowerInvariant().Equals("number"))
            {
               return Datatype.TypeNumber;
            }
            else if (DataType.ToLowerInvariant().Equals("date"))
            {
               return Datatype.TypeDate;
            }
            return Datatype.TypeUnknown;
         }
      }

      public void Exchange(IReportSerializer ser)
      {
         ser.Start("global_parameter");
         Name = ser.Exchange("name", Name);
         Description = ser.Exchange("description", Description);
         DataType = ser.Exchange("data_type", DataType);
         Value = ser.Exchange("value", Value);
         ser.End("global_parameter");
      }

      /// <summary>
      /// String conversion yields the name alone, which is null while Name is unset.
      /// </summary>
      public override string ToString()
      {
         return Name;
      }
   }
}
