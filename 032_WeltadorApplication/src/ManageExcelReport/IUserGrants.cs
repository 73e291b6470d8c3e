namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a USER_GRANTS client activity context.
   /// </summary> 
   internal interface IUserGrants 
   {
		/// <summary>
		/// Retrieves presentation objects that are visible to current user
		/// </summary>
		void EnumeratePresObjects(out PresObjectGrantTable presObjects, ref string infomsg);
		/// <summary>
		/// Retrieves available views and packages (REPORT_GRANTS)
		/// </summary>
		void EnumerateReportGrants(out ReportGrantTable availableReports, ref string userwhere);

		/// <summary>
		/// Retrieves available views and packages (SECURITY_INFO)
		/// </summary>
		void EnumerateSecurityInfo(out ViewGrantTable viewGrants, out PackageGrantTable packageGrants, ref string infoMsg);
        /// <summary>
        /// Retrieves public system privileges (SECURITY_INFO - Package)
        /// </summary>
        void EnumerateSecurityInfoCached(ref SecurityInfo securityInfo);
        /// <summary>
        /// Retrieves available views and packages (SECURITY_INFO.STRINGREP)
        /// </summary>
        void GetSecurityInfo(out string securityInfo, out ActivityGrantTable allActivities, ref string clientCacheValue);
		/// <summary>
		/// Retrieves public system privileges (REPORT_GRANTS.ACTIVITYREP)
		/// </summary>
		void EnumerateSystemPrivileges(out SystemPrivilegeTable systemPrivilages, ref string infoMsg);
		/// <summary>
		/// Retrieves activity grants (SECURITY_INFO.ACTIVITYREP (and others))
		/// </summary>
		void GetActivityGrants(ref ActivityGrantTable activityGrants);
	}
}
