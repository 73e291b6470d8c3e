using System.Collections.Generic;
using System.Reflection;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Language and resource lookup for the client. GetActiveLanguageFolderPath returns null when
   /// the folder is missing, so callers must handle that case.
   /// </summary>
   public interface IElredorResourceUtilities
   {
      /// <summary>
      /// Provides the current language folder path.
      /// </summary>
      /// <returns>Returns the current language folder path.</returns>
      /// <remarks>If the folder does not exist null is returned.</remarks>
      string GetActiveLanguageFolderPath();

      /// <summary>
      /// Provides the current language zip file name.
      /// </summary>
      /// <returns>Returns the current language zip file name.</returns>
      string GetCurrentLanguageZipFileName();

      /// <summary>
      /// Provides the current language zip file name including path.
      /// </summary>
      /// <returns>Returns the current language zip file name with path.</returns>
      string GetCurrentLanguageZipFilenameWithFullPath();

      /// <summary>
      /// Provides information about the zip file in the client contains the
      /// UI label which ot assume is used. E.g. if Company UI is used, the 
      /// zip file fetched from the server for the Global UI is not used and
      /// false is returned.
      /// </summary>
      bool IsLanguageZipDownloaded
      {
         // This can be false even after a download, when the downloaded zip is not the one in use.
         get;
      }

      /// <summary>
      /// Bulk version of GetModelTranslation. The result is keyed by the requested paths.
      /// </summary>
      Dictionary<string, string> GetModelTranslations(List<string> paths);
      /// <summary>
      /// Translation for a single model path.
      /// </summary>
      string GetModelTranslation(string path);

      /// <summary>
      /// Adds the specified resource file to the path used when searching this resource. It also resolves the DLL specified in 
      /// the folder and returns it.
      /// </summary>
      /// <param name="resourceFilename">The filename of the file resource to be loaded (without folder)</param>
      /// <returns>Assembly object related to the specified DLL</returns>
      Assembly LoadResourceAssembly(string resourceFilename);
   }
}
