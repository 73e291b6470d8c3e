/*
 * Declares three callback signatures for ReportController: two take a single Boolean success flag,
 * and one takes a list of ErrorMessage values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Rendering;
using Weltador.Application.Br.Util;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.ExcelInterface;
using System.Runtime.CompilerServices;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   public partial class ReportController
   {
      /// <summary>
      /// Handlers receive only a success flag, with no error details; errors travel through
      /// ErrorListUpdateHandler.
      /// </summary>
      public delegate void LoadReportDoneHandler(Boolean success);

      /// <summary>
      /// Has the same signature as LoadReportDoneHandler but is a distinct type, so handlers for
      /// the two are not interchangeable.
      /// </summary>
      public delegate void ReportExecutedHandler(Boolean success);

      /// <summary>
      /// Handlers receive a List&lt;ErrorMessage&gt; reference.
      /// </summary>
      public delegate void ErrorListUpdateHandler(List<ErrorMessage> listOfErrors);
   }
}
