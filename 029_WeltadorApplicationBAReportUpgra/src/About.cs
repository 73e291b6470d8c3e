/*
 * Supplies the resource-held application name used as the message box caption for upgrade
 * failures.
 */
using Weltador.Application.BAReportUpgradeUtility.Properties;

namespace Weltador.Application.BAReportUpgradeUtility
{
    public class About
    {
        public static string ApplicationName
        {
            get { return Resources.MSGAPPLICATIONNAME; }
        }
    }
}
