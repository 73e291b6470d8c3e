/*
 * Status and option values for the upgrade code. FileProcessor returns one UpgradeStatus per
 * report and uses BackupStatus for the result of the copy it makes before changing a file.
 */
#region Using directives

using System;

#endregion

namespace Weltador.Application.BAReportUpgradeUtility
{
    public enum UpgradeMode
    {
        Local,
        Server
    }

    public enum UpgradeStatus
    {
        FileNotFound,
        FileReadOnly,
        NotABAReport,
        NotSupportedFileFormat,
        AlreadyUpgraded,
        Done,
        BackupError,
        Error
    }

    public enum BackupStatus
    {
        Error,
        Done
    }

    public enum PropertyTypes
    {
        YesNo,
        Text,
        DateTime,
        NumberInteger,
        NumberDouble
    };
}
