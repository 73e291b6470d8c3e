/*
 * Internal contract for reading grants: presentation objects, reports, views and packages, system
 * privileges and activity grants. Every member returns void, so all results come back through out
 * or ref parameters.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IUserGrants
    {
        void EnumeratePresObjects(out PresObjectGrantTable presObjects, ref string infomsg);
        void EnumerateReportGrants(out ReportGrantTable availableReports, ref string userwhere);
        void EnumerateSecurityInfo(out ViewGrantTable viewGrants, out PackageGrantTable packageGrants, ref string infoMsg);
        /// <summary>
        /// Takes the whole SecurityInfo by ref, so the result lands in the caller's variable.
        /// </summary>
        void EnumerateSecurityInfoCached(ref SecurityInfo securityInfo);
        void GetSecurityInfo(out string securityInfo, out ActivityGrantTable allActivities, ref string clientCacheValue);
        void EnumerateSystemPrivileges(out SystemPrivilegeTable systemPrivilages, ref string infoMsg);
        void GetActivityGrants(ref ActivityGrantTable activityGrants);
    }
}
