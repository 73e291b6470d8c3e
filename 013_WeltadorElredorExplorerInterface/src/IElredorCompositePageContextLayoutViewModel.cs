using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Encapsulates a context layout view model and all operations available.
  /// Covers context layout within Composite Pages (C0-C5)
  /// </summary>
   public interface IElredorCompositePageContextLayoutViewModel
   {
      /// <summary>
      /// Notifies the framework that the current record has been changed.
      /// </summary>
      /// <param name="dataRecordShim"></param>
      /// <param name="formName"></param>
      /// <param name="isMultipleRecordsSelected"></param>
      void DataRecordChanged(IElredorDataRecordShim dataRecordShim, string formName, bool isMultipleRecordsSelected = false);

      /// <summary>
      /// Writes the context layout of a form to the profile.
      /// </summary>
      /// <param name="formName"></param>
      void WriteContextLayoutToProfile(string formName);

      /// <summary>
      /// Loads the context layout of a form from the profile.
      /// </summary>
      /// <param name="dataRecordShim"></param>
      /// <param name="formName"></param>
      void LoadContextLayoutFromProfile(IElredorDataRecordShim dataRecordShim, string formName);

      /// <summary>
      /// Initializes the lobby context panel.
      /// </summary>
      /// <param name="initialized"></param>
      void InitializeLobbyContextPanel(bool initialized);

      /// <summary>
      /// Refreshes all elements of the context layout.
      /// </summary>
      void RefreshAllElements();
   } 
}
