#region System Using
using System;
#endregion
#region Weltador Solution Using
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// Turns the function parameters read from the server (XlrFunctionalParameter) into the
    /// design model's FunctionParameter with its arguments.
    /// </summary>
    public class FunctionParameterUtil
    {
        #region Internal Methods
        /// <summary>
        /// Data types are kept as the server's type names (ReportController.GetDataType reads them).
        /// An advanced function becomes an AdvancedParameter (attribute value function), any other
        /// a SimpleParameter. An argument without a number gets its position, counting from 0.
        /// </summary>
        internal static FunctionParameter CreateFunctionParam(XlrFunctionalParameter serverParam)
        {
            FunctionParameter functionParam = new FunctionParameter(serverParam.FunctionId,
                serverParam.DataType.HasValue ? serverParam.DataType.Value.ToString() : null,
                serverParam.Description, serverParam.HelpText, serverParam.ApiToCall, serverParam.Syntax);
            functionParam.FunctionType = serverParam.FunctionType == XlrFunctionType.AdvancedFunction
                ? FunctionParameterType.AdvancedParameter
                : FunctionParameterType.SimpleParameter;

            if (serverParam.Args != null)
            {
                int position = 0;
                foreach (XlrFunctionalParamArg arg in serverParam.Args)
                {
                    functionParam.Args.Add(new FunctionParameterArg(
                        arg.FunctionId ?? serverParam.FunctionId,
                        (int)arg.ArgNo.GetValueOrDefault(position),
                        arg.DataType.HasValue ? arg.DataType.Value.ToString() : null,
                        arg.ArgName, arg.HelpText, arg.Mandatory.GetValueOrDefault(false), arg.DefaultValue));
                    position++;
                }
            }
            return functionParam;
        }
        #endregion
    }
}
