using System;

namespace Weltador.Application.BAReportUpgradeUtility
{
    /// <summary>
    /// Starts the wizard; with a report path (as the rendering server passes one) it upgrades that file as the launcher.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                FileProcessor.UpgradeReport(args[0], null, "true");
                return;
            }
            System.Windows.Forms.Application.Run(new ReportUpgradeWizard());
        }
    }
}
