using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.ExcelReporter;
using Weltador.Tests.Part015Server;
using Xunit;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015New
{
    public class NewReportTests : StartedWorkbook, IClassFixture<ReportServerFixture>
    {
        public NewReportTests(ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void NewReportOpensANewWorkbookFromTheInstalledTemplate()
        {
            // The install: the home variable names the launcher, the template lies beside it (the test's output folder).
            Environment.SetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WELTADORBusinessAnalyticsLauncher.exe"));
            StartWorkbook("excel");
            RibbonButton newReport = Ribbon<RibbonButton>("buttonNewReport");
            Assert.True(newReport.Visible && newReport.Enabled);

            Answering(newReport.PerformClick);

            Assert.Equal(2, fixture.Excel.Workbooks.Count);
            Assert.Equal("WELTADORBusinessReporter2", fixture.Excel.ActiveWorkbook.Name);
        }
    }
}
