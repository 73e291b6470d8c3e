using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// WELTADOR Framework user profile automation service.
   /// </summary>
   public interface IElredorUserProfileAutomationService
   {
      /// <summary>
      /// Loads the user profile from the control host.
      /// </summary>
      /// <param name="controlHost"></param>
      /// <param name="controlHostName"></param>
      /// <returns>True if the loading was successful.</returns>
      bool LoadUserProfile(ElredorControlHost controlHost, string controlHostName);

      /// <summary>
      /// Sets the profile values contained by the control host to the specified control.
      /// </summary>
      /// <param name="ctrl"></param>
      /// <param name="controlHost"></param>
      /// <param name="controlHostName"></param>
      void SetProfileValues(Control ctrl, ElredorControlHost controlHost, string controlHostName);
      /// <summary>
      /// Sets the profile values contained by the control host to the specified control.
      /// </summary>
      /// <param name="ctrl"></param>
      /// <param name="controlHost"></param>
      /// <param name="controlHostName"></param>
      /// <param name="useParentFeatureIfExist"></param>
      void SetProfileValues(Control ctrl, ElredorControlHost controlHost, string controlHostName, bool useParentFeatureIfExist);
      /// <summary>
      /// Writes the contents of specified control to the profile which is held by the control host.
      /// </summary>
      /// <param name="ctrl"></param>
      /// <param name="controlHost"></param>
      /// <param name="controlHostName"></param>
      void WriteProfileValues(Control ctrl, ElredorControlHost controlHost, string controlHostName);
   }
}
