/*
 * Writes timestamped lines to a log file and builds log file paths under the user's roaming
 * application-data folder, creating the log directory when it is missing. LogMessage and
 * ClearLogFile take a full path, such as one from GetLogPath. Both swallow IOException, so a write
 * lost to a locked file fails silently. The parameterless GetLogPath caches its result in a static
 * field after the first call.
 */
using System;
using System.IO;

namespace Weltador.Application.Br.Util
{
    public class ExecutionLogger
    {
        private static string FileName = "Execution_Log.txt";
        private const string LogFolder = "Logs";

        public static void LogDebugMessage(string message)
        {
        }

        public static void LogMessage(string message, string logFilepath)
        {
            try
            {
                // Each call appends one line in the current culture's long time pattern, e.g.
                // "10:15:30 AM:\tstarted", and creates the file if it is absent. Exceptions other
                // than IOException still propagate.
                File.AppendAllText(logFilepath, DateTime.Now.ToLongTimeString() + ":\t" + message + Environment.NewLine);
            }
            catch (IOException)
            {
                // multiple excel writing to same file
            }
        }

        public static void Start()
        {
        }

        public static void End()
        {
            LogDebugMessage("Execution end");
        }

        /// <summary>
        /// Clears log file.
        /// </summary>
        public static void ClearLogFile(string logFilepath)
        {
            try
            {
                // Truncates the file to zero length instead of deleting it, so the file keeps
                // existing.
                File.WriteAllText(logFilepath, string.Empty);
            }
            catch (IOException)
            {
                // file is accessed by another process
            }
        }

        public static string GetLogPath(string logFilename)
        {
            string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string logFilePath = Path.Combine(Path.Combine(dataPath, "WELTADOR/WELTADOR Business Reporter"), LogFolder);

            if (!Directory.Exists(logFilePath))
            {
                Directory.CreateDirectory(logFilePath);
            }

            return Path.Combine(logFilePath, logFilename);
        }

	    /// <summary>
	    /// Set by the first call to the parameterless GetLogPath and reused afterwards, so a later
	    /// change to the folder is not picked up.
	    /// </summary>
	    private static string logPath;

        public static string GetLogPath()
        {
            if (logPath == null)
            {
                string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string logFilePath = Path.Combine(Path.Combine(dataPath, @"WELTADOR\WELTADOR Business Reporter"), LogFolder);
                if (!Directory.Exists(logFilePath))
                {
                    Directory.CreateDirectory(logFilePath);
                }
                logPath = Path.Combine(logFilePath, FileName);
            }
            return logPath;
        }
    }
}
