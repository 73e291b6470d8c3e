/*
 * Access to application dictionary metadata: homepages per entity or view, feature lookup by
 * unique or full name, parameter sheets for tasks and reports, wizard and dynamic tab pages, and
 * custom lists of values. Several member pairs change registered state rather than only reading
 * it: adding and removing custom application pages, adding and removing dynamic tab pages, and
 * changing or removing a view's default page.
 */
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorDictionaryService
	{
		ElredorApplicationInfo ApplicationInfo { get; }
		ElredorViews Views { get; }
		List<string> InvalidViews { get; }

		ElredorFeatureInfo GetDefaultHomepageForEntity(string entity, string featureType);
		IList<ElredorFeatureInfo> GetHomepagesForEntity(string entity);		
		ElredorFeatureInfo GetDefaultHomepageForView(string view);
		IList<ElredorFeatureInfo> GetHomepagesForView(string view);

		ElredorCustomParameterSheetInfo GetTaskParameterSheet(string methodName);
		IList<ElredorWizardPageInfo> GetWizardPages(string parentObject);
		bool IsFeatureAvailable(string fullname);		
		ElredorFeatureInfo GetFeatureFromUniqueName(string name);
		ElredorFeatureInfo GetFeatureFromFullname(string Fullname);

		IList<ElredorDynamicTabPageInfo> GetDynamicTabPagesForContainer(string containerName, 
			string containerVersion);

		IList<ElredorCustomLovInfo> CustomLOVsForEntity(string entity);

		 ElredorCustomParameterSheetInfo GetReportOrderDialog(string reportID);
		 ElredorCustomParameterSheetInfo GetReportParameterDialog(string reportID);

		void AddCustomApplicationPages(IList<ElredorFeatureInfo> customApplicationPageList);
		void RemoveCustomApplicationPages(IList<ElredorFeatureInfo> customApplicationPageList);
		IList<ElredorFeatureInfo> CustomApplicationPages { get; }

		/// <summary>
		/// These two finders translate an instance name in opposite directions;
		/// ActivateInstanceName takes a name plus an on/off flag.
		/// </summary>
		string FindActiveInstanceName(string name);
		string FindOriginalInstanceName(string name);

		void ActivateInstanceName(string name, bool activate);

		 void AddDynamicTabPage(ElredorDynamicTabPageInfo dynamicTabPageInfo);

		 void RemoveDynamicTabPage(ElredorDynamicTabPageInfo dynamicTabPageInfo);

		 void ChangeDefaultPage(string viewName, string entity, ElredorFeatureInfo feature);

		 void RemoveFromDefaultPageList(string viewName);
                     
	}
}
