/*
 * Internal contract for archived client reports: saving a report file with its access members,
 * changing or removing access by instance id, batch saves, and querying users, user groups,
 * archives and their distribution rows. Each query comes in two forms, one that returns a new
 * table and one that fills a table the caller supplies.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IArchiveXlrClientReport
    {
        void BatchSaveXlrBaClientArchive(XlrBaClientArchiveTable xlrBaClientArchiveList);
        void RemoveArchiveReport(double instanceId);
        /// <summary>
        /// Takes the file bytes and the access member table together and returns the saved archive
        /// record.
        /// </summary>
        XlrBaClientArchive SaveReportToArchive(XlrBaClientArchiveInfo xlrBaClientArchiveInfo, ReportAccessMemberTable members, byte[] reportFile);
        /// <summary>
        /// Access changes arrive as separate tables of added and removed members, and the result is
        /// a distribution table.
        /// </summary>
        XlrBaClientArchiveDistTable SaveArchiveReportAccess(double instanceId, ReportAccessMemberTable newMembers, ReportAccessMemberTable removedMembers);
        ElredorUserTable QueryElredorUser(ElredorUser condition, ElredorQueryOptions options);
        void QueryElredorUser(ElredorUser condition, ElredorQueryOptions options, ElredorUserTable destination);
        UserGroupBaseTable QueryUserGroupBase(UserGroupBase condition, ElredorQueryOptions options);
        void QueryUserGroupBase(UserGroupBase condition, ElredorQueryOptions options, UserGroupBaseTable destination);
        XlrBaClientArchiveTable QueryXlrBaClientArchive(XlrBaClientArchive condition, ElredorQueryOptions options);
        void QueryXlrBaClientArchive(XlrBaClientArchive condition, ElredorQueryOptions options, XlrBaClientArchiveTable destination);
        XlrBaClientArchiveDistTable QueryXlrBaClientArchiveDist(XlrBaClientArchiveDist condition, ElredorQueryOptions options);
        void QueryXlrBaClientArchiveDist(XlrBaClientArchiveDist condition, ElredorQueryOptions options, XlrBaClientArchiveDistTable destination);
        /// <summary>
        /// The ref parameters let an implementation assign a different object to the caller's
        /// variable, so read the variable again after the call.
        /// </summary>
        void SaveXlrBaClientArchive(ref XlrBaClientArchive xlrBaClientArchive);
        void SaveXlrBaClientArchiveDist(ref XlrBaClientArchiveDist xlrBaClientArchiveDist);
    }
}
