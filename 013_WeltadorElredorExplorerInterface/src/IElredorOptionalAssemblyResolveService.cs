namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Finds files and folders by bare name anywhere under the IFR folder tree, so callers need not
   /// know which subfolder holds them. Both lookups return null when nothing is found; always check
   /// the result before using it.
   /// </summary>
   public interface IElredorOptionalAssemblyResolveService
   {
      /// <summary>
      /// This method returns an absolut path for specified fileName if it exists under 
      /// the IFR folder. Returns null if file does not exist.
      /// </summary>
      /// <param name="fileName">FileName should not include any directory information.
      /// e.g. fileName shoud be "Foundation1PkgGen.dll" but not "Weltador.Elredor.Pkg/Foundation1PkgGen.dll"
      /// </param>
      /// <returns>
      /// For parameter value "Foundation1PkgGen.dll" this method will return
      /// "C:/Program Files/WELTADOR/Applications/WELTADOR Foundation Explorer/IFR/Foundation1PkgGen.dll"
      /// or
      /// "C:/Program Files/WELTADOR/Applications/WELTADOR Foundation Explorer/IFR/Client/Foundation1PkgGen.dll"
      /// or it will be in any of the subdirectories!!!
      /// </returns>
      string FilePath(string fileName);

      /// <summary>
      /// This method returns the parent directory for specied directoryName but of course if it exists under 
      /// the IFR dir. Returns null if doesn't exist.
      /// </summary>
      /// <param name="directoryName">DirectoryName should not include any direc information.</param>
      /// <returns>
      ///For parameter value "Weltador.Elredor.Pkg" this method comes back with "C:/Program Files/WELTADOR/Applications/WELTADOR Foundation Explorer/IFR/Client" since the directory
      ///name can be found out. It will search for "Weltador.Elredor.Pkg" in all the IFR subdirectories. 
      /// </returns>
      string DirectoryParentPath(string directoryName);

      /// <summary>
      /// Indicates if explorer is running in standard mode or in a template. This property can be used by WELTADOR Sal Controls or by any component which is using IOptionalAssemblyResolveService.
      /// </summary>
      bool OptionalAssemblyResolveActive { get; }

      /// <summary>
      /// Used to get the resolution path where Explorer is installed. This path should not be used to find out any files.
      /// Use ElredorOptionalAssemblyResolveService.FilePath(filename) instead to find it in appropriate place.
      /// </summary>
      string OptionalAssemblyResolvePath { get; }
   }
}
