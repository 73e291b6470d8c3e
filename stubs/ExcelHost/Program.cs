// Example host of the workbook customization: does Excel's part (Excel with the Office add-in runtime) with the
// stand-ins stubs/ExcelInterop and stubs/OfficeTools, and no more. It opens a workbook in the Excel stand-in, loads
// the installed connection add-in, creates the customization MainWorkbook for the workbook and raises its start-up,
// then shows the ribbon, the document actions pane and the sheet in a window whose buttons can be clicked.
using System;
using System.IO;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Stubs.ExcelHost
{
    internal static class Program
    {
        /// <summary>Usage: ExcelHost.exe [workbook.xlsx] — without a file a new workbook is opened.</summary>
        [STAThread]
        private static int Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            Excel.Application excel = new Excel.ApplicationClass { Visible = true, UserControl = true };
            Excel.Workbook workbook = args.Length > 0 && File.Exists(args[0])
                ? excel.Workbooks.Open(Path.GetFullPath(args[0]))
                : excel.Workbooks.Add(Type.Missing);

            // Office loads the installed connection add-in and publishes its automation object.
            var connectionAddIn = new Weltador.Application.BusinessAnalyticsAddIn.ThisAddIn();
            excel.COMAddIns.Register("Weltador.Application.BusinessAnalyticsAddIn", connectionAddIn.RequestComAddInAutomationService());

            // The add-in runtime creates the document customization for the opened workbook and starts it.
            var customization = new Weltador.Application.ExcelReporter.MainWorkbook(
                new Microsoft.Office.Tools.Excel.Factory(), new HostServices(excel, workbook));
            try
            {
                customization.RaiseStartup();
                customization.RaiseActivate();
            }
            catch (Exception ex)
            {
                // As Office does, an exception of the customization's start-up is reported; the
                // window still opens with what was created (the ribbon).
                Console.Error.WriteLine("Customization start-up: " + ex);
                MessageBox.Show(ex.ToString(), "Excel host - customization start-up", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            using (HostWindow window = new HostWindow(excel, customization))
            {
                System.Windows.Forms.Application.Run(window);
            }
            return 0;
        }
    }

    /// <summary>What the runtime hands the customization: the Excel application and the opened workbook.</summary>
    internal sealed class HostServices : IServiceProvider
    {
        private readonly Excel.Application excel;
        private readonly Excel.Workbook workbook;

        public HostServices(Excel.Application excel, Excel.Workbook workbook)
        {
            this.excel = excel;
            this.workbook = workbook;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(Excel.Workbook))
                return workbook;
            if (serviceType == typeof(Excel.Application))
                return excel;
            return null;
        }
    }
}
