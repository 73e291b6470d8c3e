using System.Drawing;


namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Report output for the current view. The channel names are read from CurrentOutputChannelNames
   /// and one is started by name with InitiateOutputChannel.
   /// </summary>
   public interface IElredorOutputChannelsService
   {
      /// <summary>
      /// This methods invokes the OutputChannel to generate a report with
      ///ElredorOutputChannel.Output.Client output mode in order to be send to Excel.
      /// </summary>
      void ExportData();

      /// <summary>
      /// This methods invokes the OutputChannel to generate a report with
      /// designated column width, setNoOfRowsPerBatchRequest = true
      /// setValueSet = setColmWidth = false
      /// </summary>
      /// <param name="includeConditionalFormatting"></param>
      void QuickPrint(bool includeConditionalFormatting);

      /// <summary>
      /// Names accepted by InitiateOutputChannel.
      /// </summary>
      string[] CurrentOutputChannelNames
      {
         get;
      }
      /// <summary>
      /// Pass one of the names from CurrentOutputChannelNames.
      /// </summary>
      void InitiateOutputChannel(string channelName);
      /// <summary>
      /// Checks whether an OutputChannel exists
      /// </summary>
      bool CurrentOutputChannelState
      {
         get;
      }
      /// <summary>
      /// This property contains site attribute text.
      /// </summary>
      string SiteTextAttr
      {
         get;
      }
      /// <summary>
      /// This property returns the appearance of explorer site company logo
      /// </summary>
      Image CompanyLogo
      {
         get;
      }
   }
}
