using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.UiHelpers
{
   /// <summary>
   /// This interface is intended to be used to communicate between the actual implementation of 
   /// the GUI and the core.
   /// 
   /// One example is to tell the GUI that the load report is ready,so that the zoom in buttons 
   /// can be enabled etc.
   /// </summary>
   public interface IUiCallback
   {
      /// <summary>
      /// Does Error list update and shows it.
      /// </summary>
      void ErrorListUpdateAndShowError();

      /// <summary>
      /// Does Error list update and shows it and returns true if the system should continue, false
      /// otherwise.
      /// </summary>
      bool ErrorListUpdateAndShowError1();


      /// <summary>
      /// Delegate-style entry for refreshing the error list, alongside the variants above that also
      /// show or report state.
      /// </summary>
      void UpdateErrorListDelegate();

      /// <summary>
      /// If the Error list dialog is closed then return true.
      /// This method also updates the GUI list if visible and has new error data.
      /// </summary>
      bool UpdateErrorList();


      /// <summary>
      /// The parameter 'success' tells whether the report was executed successfully.
      /// </summary>
      void UpdateReportExecuted(bool success);



      /// <summary>
      /// A delegate can not have out params so this version is needed instead.
      /// </summary>
      void UpdateLoadReportDoneDelegate(bool status);


      /// <summary>
      /// Get the parameter values as a dictionary.
      /// </summary>
      Dictionary<int, ReportParameterValue> GetParameterInputs();

      /// <summary>
      /// Shows a dialog to confirm if to use the reports data store shapshot.
      /// </summary>
      bool ShowDialogGetUseCache();

      /// <summary>
      /// Enables or disables the action pane buttons as one group, for example while a report is
      /// loading or executing.
      /// </summary>
      void SetActionPaneButtonState(bool state);

      /// <summary>
      /// Show information related to datasets and data stores.
      /// </summary>
      /// <param name="physicalDataSets">List of available datasets and data stores.</param>
      /// <param name="cacheEnabled">Are cached data used when loading the data? (Data stores only.)</param>
      void ShowDataSetInfo(List<IDataSetDefinitionGeneric> physicalDataSets, bool cacheEnabled);
   }
}
