/*
 * Checks that a BRSystemConfigurationFactory registered in the static context hands out one shared
 * SystemParameters object. Without a session, its lookups return the default values asserted
 * below.
 */
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter;
using Xunit;

namespace Weltador.Tests.Part015
{
    public class SystemParameterTests
    {
        [Fact]
        public void WithoutSessionMissingParametersGetTheirDefaults()
        {
            // The factory as ReportLoaderOperations.InitContext registers it; no one is logged on,
            // so Refresh fetches nothing and every lookup falls back to the client's defaults.
            BrExecutionContext.SetFactory(typeof(IBrSystemConfigurationFactory), new BRSystemConfigurationFactory(), false);
            var factory = (IBrSystemConfigurationFactory)BrExecutionContext.GetFactory(typeof(IBrSystemConfigurationFactory));
            SystemParameters parameters = factory.GetSystemParameters();
            parameters.Refresh();

            // Repeated GetSystemParameters calls return the same instance, so every caller sees
            // the result of one Refresh.
            Assert.Same(parameters, factory.GetSystemParameters());
            Assert.Equal("50", parameters.GetSystemParameterValue(SystemParameterNames.CACHESIZE));
            Assert.Equal("NONE", parameters.GetSystemParameterValue(SystemParameterNames.INITIALSORTORDER));
            Assert.Equal("FALSE", parameters.GetSystemParameterValue(SystemParameterNames.EXPORTWITHFORMULAS));
            Assert.Equal(string.Empty, parameters.GetSystemParameterValue(SystemParameterNames.INITIALSORTCOLUMN));
            // INITIALSORTCOLUMN defaults to an empty string, while DEFAULT_DIM_LOV_SORTING has no
            // default and comes back null.
            Assert.Null(parameters.GetSystemParameterValue(SystemParameterNames.DEFAULT_DIM_LOV_SORTING));
        }
    }
}
