using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Util;
using ExcelReporter = Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using System.Globalization;
namespace Weltador.Application.ExcelReporter
{
   /// <summary>
   /// Wrapper for System parameters
   /// Handle the system parameters according to the context
   /// </summary>
   public class SystemParameterController : SystemParameters
   {
      /// <summary>
      /// Constructor 
      /// </summary>
      internal SystemParameterController()
      {
      }

      /// <summary>
      /// Call super class. Refresh the fetched dictionary. Parameters has been fetched from the database server. 
      /// </summary>
      public override void Refresh()
      {
         // Cleared before the early return, so without a session or browse rights the dictionary
         // stays empty and every lookup falls back to the defaults below.
         Parameters.Clear();
         //SessionContext is null when logging in as Base User
         if (ServerAccessor.Instance.SessionContext == null || !ServerAccessor.Instance.AccessBrowseXlrSystemParameters)
         {
            return;
         }
         Microsoft.OData.Client.DataServiceCollection<XlrSystemParameter> systemParameters = ServerAccessor.Instance.QueryXlrSystemParameters();
         foreach (XlrSystemParameter parameter in systemParameters)
         {
            Parameters.Add(parameter.ParameterName, parameter);
         }
      }

      /// <summary>
      /// Call super class. Retreive a system parameter. 
      /// Parameters has been fetched from database server. 
      /// Use the fetched dictionary. 
      /// </summary>
      /// <param name="parameterName">Name of the systemparameter</param>
      /// <returns>Value of the parameter</returns>
      public override string GetSystemParameterValue(SystemParameterNames parameterName)
      {
         XlrSystemParameter systemParameter = GetSystemParameterModifyDefaultValue(parameterName);
         if (systemParameter == null)
         {
            return string.Empty;
         }
         return systemParameter.ParameterValue;
      }

      /// <summary>
      /// Return system parameter object from facility 
      /// </summary>
      /// <param name="parameterName">Name of the systemparameter</param>
      /// <returns>value but according to the parameter data type.</returns>
      private XlrSystemParameter GetSystemParameter(SystemParameterNames parameterName)
      {
         if (Parameters != null)
         {
            // Keys are the enum member names, so a server ParameterName must match the enum name
            // exactly to be found.
            return (XlrSystemParameter)Parameters[parameterName.ToString()];
         }
         else
         {
            return null;
         }
      }

      /// <summary>
      /// Call super class. Retreive a system parameter, return the value of the parameter 
      /// according to the datatype in Parameters Dictionary
      /// </summary>
      /// <param name="parameterName">Name of the systemparameter</param>
      /// <returns>value but according to the parameter data type.</returns>
      protected override object GetSystemParameterAccordingToType(SystemParameterNames parameterName)
      {
         XlrSystemParameter systemParameter = GetSystemParameterModifyDefaultValue(parameterName);
         XlrSysParamDataType? parameterType = systemParameter == null ? null : systemParameter.DataType;
         if (systemParameter != null && parameterType != null)
         {
            switch (parameterType)
            {
               case XlrSysParamDataType.String:
                  return systemParameter.ParameterValue;
               case XlrSysParamDataType.Number:
                  double value;
                  // Invariant culture with NumberStyles.Any, so "1,000.5" gives 1000.5 whatever
                  // the user's locale. An unparsable value gives NaN, not null.
                  if (double.TryParse(systemParameter.ParameterValue, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
                  {
                     return value;
                  }
                  return double.NaN;
               case XlrSysParamDataType.Date:
                  DateTime date;
                  if (DateTime.TryParse(systemParameter.ParameterValue,
                                        CultureInfo.InvariantCulture.DateTimeFormat,
                                        DateTimeStyles.None,
                                        out date))
                  {
                     return date;
                  }
                  // An unparsable timestamp yields null, the same as an unknown type.
                  return null;
               case XlrSysParamDataType.Boolean:
                  // The comparison is exact and case-sensitive, so "true" or "True" read as false.
                  return "TRUE".Equals(systemParameter.ParameterValue);
               default:
                  return null;
            }
         }
         return null;
      }

      /// <summary>
      /// The precondition for this method is, a valid user should be logged in. Otherwise this function
      /// will return null
      /// </summary>
      /// <param name="parameterName">Name of the systemparameter</param>
      /// <returns>System Parameter</returns>
      private XlrSystemParameter GetSystemParameterModifyDefaultValue(SystemParameterNames parameterName)
      {
         // A missing parameter gets a new local object so the defaults below still apply. A
         // fetched parameter has its defaults written into the cached object itself.
         XlrSystemParameter systemParameter = GetSystemParameter(parameterName);
         if (systemParameter == null)
         {
            systemParameter = new XlrSystemParameter();
            systemParameter.ParameterName = parameterName.ToString();
         }
         //modify the value of some parameters if missing or invalid
         switch (parameterName)
         {
            case SystemParameterNames.HELPSERVER:
               // This placeholder text is treated as no help server configured.
               if ("<helpserver>".Equals(systemParameter.ParameterValue))
               {
                  systemParameter.ParameterValue = string.Empty;
               }
               break;
            case SystemParameterNames.EXPORTWITHFORMULAS:
               if (string.IsNullOrEmpty(systemParameter.ParameterValue))
               {
                  systemParameter.ParameterValue = "FALSE";
               }
               break;
            case SystemParameterNames.CACHESIZE:
               double number;
               // The same parse rules as the Number case, so a value kept here also converts to a
               // number there.
               if (string.IsNullOrEmpty(systemParameter.ParameterValue) ||
                   !double.TryParse(systemParameter.ParameterValue, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out number))
               {
                  systemParameter.ParameterValue = "50";
               }
               break;
            case SystemParameterNames.INITIALSORTCOLUMN:
               // Read through GetSystemParameter without defaults. The sort column is kept only
               // when this flag is exactly "TRUE".
               XlrSystemParameter useObjectIdParameter = GetSystemParameter(SystemParameterNames.USEOBJECTIDINDATAPROVIDERS);
               if ((useObjectIdParameter == null) || !"TRUE".Equals(useObjectIdParameter.ParameterValue))
               {
                  systemParameter.ParameterValue = string.Empty;
               }
               break;
            case SystemParameterNames.INITIALSORTORDER:
               string parameterValue = systemParameter.ParameterValue;
               // The comparison is case-sensitive, so "asc" is replaced by "NONE" as well.
               if (string.IsNullOrEmpty(parameterValue) || (!"ASC".Equals(parameterValue) && !"DESC".Equals(parameterValue) && !"NONE".Equals(parameterValue)))
               {
                  systemParameter.ParameterValue = "NONE";
               }
               break;
            default:
               break;
         }
         return systemParameter;
      }
   }
}
