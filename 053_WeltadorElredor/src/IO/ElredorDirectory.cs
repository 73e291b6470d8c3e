using System;
using System.Collections.Generic;
using System.IO;

namespace Weltador.Elredor.IO
{
    public static class ElredorDirectory
    {
        /// <summary>
        /// Returns either bare directory names or full paths. Names are always unique; paths found
        /// under path are never de-duplicated against one another.
        /// </summary>
        public static IEnumerable<String> EnumerateDirectories(String path, String searchPattern, bool includePaths, params String[] optionalPaths)
        {
            HashSet<String> directoryNames = new HashSet<String>();
            List<String> directoryPaths = new List<String>();

            // First scan the defaultPath
            if (Directory.Exists(path))
            {
                foreach (var directoryPath in Directory.EnumerateDirectories(path, searchPattern))
                {
                    directoryNames.Add(Path.GetFileName(directoryPath));
                    if (includePaths)
                    {
                        directoryPaths.Add(directoryPath);
                    }
                }
            }

            // Scan all optional paths for existing directories, skipping duplicates found earlier
            // ASSUMPTION: We assume the default path comes as the first item in optionalPaths if there are more than one
            //             In that case all items must be tested for duplicates
            bool firstScanned = optionalPaths.Length > 1;
            foreach (var optionalPath in optionalPaths)
            {
                if (Directory.Exists(optionalPath))
                {
                    foreach (var directoryPath in Directory.EnumerateDirectories(optionalPath, searchPattern))
                    {
                        var directoryName = Path.GetFileName(directoryPath);
                        if (!directoryNames.Contains(directoryName))
                        {
                            // When returning paths with several optional paths, every accepted
                            // name is recorded, so the same name in a later folder is skipped.
                            if (firstScanned || !includePaths)
                            {
                                // Need to include the directory name if the default path is scanned or when not including paths,
                                // since in this case the result must always be unique
                                directoryNames.Add(directoryName);
                            }
                            if (includePaths)
                            {
                                directoryPaths.Add(directoryPath);
                            }
                        }
                    }
                }
            }

            // The result is the live collection, not a copy. The names set follows HashSet order,
            // not scan order.
            if (includePaths)
            {
                return directoryPaths;
            }
            return directoryNames;
        }

        /// <summary>
        /// Each root is combined with subPath, and roots that are empty, missing or lack subPath
        /// are skipped. For roots "A","B" each holding x.txt, only A\x.txt is returned.
        /// </summary>
        public static IEnumerable<String> EnumerateFiles(String searchPattern, bool includePaths, String subPath, params String[] rootPaths)
        {
            List<String> filePaths = new List<String>();
            HashSet<String> fileNames = new HashSet<String>();

            // ASSUMPTION: We assume the default path comes as the first item in rootPaths if there are more than one
            //             In that case the item 0 is included and all other items must be tested for duplicates
            bool firstScanned = rootPaths.Length > 1;
            foreach (var rootPath in rootPaths)
            {
                var directory = rootPath;
                if (!String.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    if (!String.IsNullOrEmpty(subPath))
                    {
                        directory = Path.Combine(directory, subPath);
                        if (!Directory.Exists(directory))
                        {
                            continue;
                        }
                    }
                    foreach (var filePath in Directory.EnumerateFiles(directory, searchPattern))
                    {
                        var fileName = Path.GetFileName(filePath);
                        if (!fileNames.Contains(fileName))
                        {
                            if (firstScanned || !includePaths)
                            {
                                // Need to include the file name if the default path is scanned or when not including paths,
                                // since in this case the result must always be unique
                                fileNames.Add(fileName);
                            }
                            if (includePaths)
                            {
                                filePaths.Add(filePath);
                            }
                        }
                    }
                }
            }

            if (includePaths)
            {
                return filePaths;
            }
            return fileNames;
        }

        /// <summary>
        /// Returns the first existing match in argument order, or String.Empty when none match;
        /// callers should test for empty rather than null.
        /// </summary>
        public static string ProbeFile(string fileName, params string[] probingDirs)
        {
            foreach (var probingDir in probingDirs)
            {
                if (String.IsNullOrEmpty(probingDir) || !Directory.Exists(probingDir))
                {
                    continue;
                }
                var filePath = Path.Combine(probingDir, fileName);
                if (File.Exists(filePath))
                {
                    return filePath;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Same search as the overload above, but looks under subDir of each root. subDir is passed
        /// to Path.Combine unchecked.
        /// </summary>
        public static string ProbeFile(string fileName, string subDir, params string[] probingRootDirs)
        {
            foreach (var probingRootDir in probingRootDirs)
            {
                if (String.IsNullOrEmpty(probingRootDir) || !Directory.Exists(probingRootDir))
                {
                    continue;
                }
                var filePath = Path.Combine(probingRootDir, subDir, fileName);
                if (File.Exists(filePath))
                {
                    return filePath;
                }
            }
            return String.Empty;
        }
    }
}
