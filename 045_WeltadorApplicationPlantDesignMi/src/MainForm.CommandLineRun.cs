using System;
using System.Windows.Forms;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// The unattended start of MainForm: log on with the command-line values, make the given job
    /// the default job, run its task and write the run to logs\ScheduledTaskLog.txt.
    /// </summary>
    public partial class MainForm
    {
        private void LogOnFromCommandLine()
        {
            string task = arguments.Task ?? "";
            try
            {
                SetPaths(jobDriver);
                connection = new ElredorConnection(arguments.Host, arguments.Username, arguments.Password);
                connection.CatchExceptions = false;
                connection.ConnectionTimeout = int.Parse(GetTimeOutPeriod()) * 1000;

                // Log on now, so that wrong credentials end the run before any job work.
                ElredorDataRow row = new ElredorDataRow();
                connection.Invoke("ClientApplication", "IdentifyCurrentUser", row);

                SaveCommandLineConfig(arguments.Username, arguments.Host);
                user = arguments.Username;
                isConnected = true;
                jobDriver.Connection = connection;
                ChangeServerLanguage();
                jobDriver.SetDefaultJobForUser(arguments.Job);

                CreateLogForSchedule("Started", arguments.Job + " " + task);
                switch (task)
                {
                    case "Export":
                        executeOutboundIntegrationPackage.ToStartExport();
                        break;
                    case "Import":
                        executeInboundIntegrationPackage.ToStartImport();
                        break;
                    case "AnalyzeImport":
                        analyzeInboundIntegrationPackage.Initialize(schema);
                        CreateLogForSchedule("Analyzed", analyzeInboundIntegrationPackage.ToStartAnalyze());
                        break;
                    default:
                        CreateLogForSchedule("Failed", "Unknown task: " + task);
                        break;
                }
                CreateLogForSchedule("Finished", arguments.Job + " " + task);
            }
            catch (Exception ex)
            {
                LogManager.Instance().LogError(LogFlow.General, LogType.Error, ex);
                CreateLogForSchedule("Failed", ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }

            // An unattended run ends with the program; MainForm_Closing asks nothing in this mode.
            this.BeginInvoke(new MethodInvoker(this.Close));
        }
    }
}
