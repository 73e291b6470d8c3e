using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a ARCHIVE_XLR_CLIENT_REPORT client activity context.
   /// </summary> 
   internal interface IArchiveXlrClientReport 
   {
		/// <summary>
		/// Removes the published report from the archive
		/// </summary>
		void RemoveArchiveReport(double instanceId);
		/// <summary>
		/// Saves a server report to xlr_ba_server_archive and xlr_ba_server_archve_dist.
		/// </summary>
		XlrBaClientArchive SaveReportToArchive(XlrBaClientArchiveInfo xlrBaClientArchiveInfo, ReportAccessMemberTable members, byte[] reportFile);
		/// <summary>
		/// Adds or removes members that are willing or not willing to have access to
		/// the report identified by the instance Id.
		/// </summary>
		XlrBaClientArchiveDistTable SaveArchiveReportAccess(double instanceId, ReportAccessMemberTable newMembers, ReportAccessMemberTable removedMembers);
		/// <summary>
		/// Saves a whole table in one call, unlike SaveXlrBaClientArchive, which saves one record.
		/// </summary>
		void BatchSaveXlrBaClientArchive(XlrBaClientArchiveTable xlrBaClientArchiveList);
		/// <summary>
		/// Each Query method has two overloads: one returns a new table, the other fills the
		/// destination table passed in.
		/// </summary>
		ElredorUserTable QueryElredorUser(ElredorUser condition, ElredorQueryOptions options);
		void QueryElredorUser(ElredorUser condition, ElredorQueryOptions options, ElredorUserTable destination);
		UserGroupBaseTable QueryUserGroupBase(UserGroupBase condition, ElredorQueryOptions options);
		void QueryUserGroupBase(UserGroupBase condition, ElredorQueryOptions options, UserGroupBaseTable destination);
		XlrBaClientArchiveTable QueryXlrBaClientArchive(XlrBaClientArchive condition, ElredorQueryOptions options);
		void QueryXlrBaClientArchive(XlrBaClientArchive condition, ElredorQueryOptions options, XlrBaClientArchiveTable destination);
		XlrBaClientArchiveDistTable QueryXlrBaClientArchiveDist(XlrBaClientArchiveDist condition, ElredorQueryOptions options);
		void QueryXlrBaClientArchiveDist(XlrBaClientArchiveDist condition, ElredorQueryOptions options, XlrBaClientArchiveDistTable destination);
		/// <summary>
		/// The record is passed by ref, so the call may replace the caller's object.
		/// </summary>
		void SaveXlrBaClientArchive(ref XlrBaClientArchive xlrBaClientArchive);
		/// <summary>
		/// Passed by ref for the same reason as SaveXlrBaClientArchive.
		/// </summary>
		void SaveXlrBaClientArchiveDist(ref XlrBaClientArchiveDist xlrBaClientArchiveDist);
	}
}
