// Stand-in for the Explorer client program's user profile options, security service and context
// substitution variables (013's IElredorUserProfileOptions, IElredorSecurityService,
// IElredorContextSubstitutionVariables). Options are kept in the stand-in's profile (HostProfile);
// grants are asked of the application server (HostSecurity); the stand-in server sets up no context
// variables, so nothing is substituted.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Stubs.ExplorerHost
{
    public sealed class HostProfileOptions : IElredorUserProfileOptions
    {
        private const string Section = "User/General/Options";
        private readonly HostProfile profile;

        public HostProfileOptions(HostProfile profile)
        {
            this.profile = profile;
        }

        private static object Default(ElredorProfileEntryId entryId, Type type)
        {
            switch (entryId)
            {
                case ElredorProfileEntryId.ReadOnlyTextColor: return SystemColors.GrayText;
                case ElredorProfileEntryId.EditedTextColor: return Color.Blue;
                case ElredorProfileEntryId.NotesBackgroundColor: return SystemColors.Info;
            }
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        public T GetProfileValue<T>(ElredorProfileEntryId entryId)
        {
            return (T)profile.GetValue(Section, entryId.ToString(), typeof(T), Default(entryId, typeof(T)));
        }

        public bool SetProfileValue<T>(ElredorProfileEntryId entryId, T value)
        {
            profile.SetValue(Section, entryId.ToString(), value);
            return true;
        }

        public bool DockedRecordSelectorLabelsCollapsed
        {
            get { return GetProfileValue<bool>(ElredorProfileEntryId.DockedRecordSelectorLabelsCollapsed); }
            set { SetProfileValue(ElredorProfileEntryId.DockedRecordSelectorLabelsCollapsed, value); }
        }

        public string DockedRecordSelectorHiddenColumns
        {
            get { return GetProfileValue<string>(ElredorProfileEntryId.DockedRecordSelectorHiddenColumns); }
            set { SetProfileValue(ElredorProfileEntryId.DockedRecordSelectorHiddenColumns, value); }
        }

        public bool FrameworkPageToolbarLeftAligned
        {
            get { return GetProfileValue<bool>(ElredorProfileEntryId.FrameworkPageToolbarLeftAligned); }
            set { SetProfileValue(ElredorProfileEntryId.FrameworkPageToolbarLeftAligned, value); }
        }

        public bool FrameworkPageToolbarAlwaysHighlight
        {
            get { return GetProfileValue<bool>(ElredorProfileEntryId.FrameworkPageToolbarAlwaysHighlight); }
            set { SetProfileValue(ElredorProfileEntryId.FrameworkPageToolbarAlwaysHighlight, value); }
        }

        public bool RetrievePreviousSessionOnOpen
        {
            get { return GetProfileValue<bool>(ElredorProfileEntryId.RetrievePreviousSession); }
            set { SetProfileValue(ElredorProfileEntryId.RetrievePreviousSession, value); }
        }

        public Color EditedTextColor
        {
            get { return GetProfileValue<Color>(ElredorProfileEntryId.EditedTextColor); }
            set { SetProfileValue(ElredorProfileEntryId.EditedTextColor, value); }
        }

        public Color ReadOnlyTextColor
        {
            get { return GetProfileValue<Color>(ElredorProfileEntryId.ReadOnlyTextColor); }
            set { SetProfileValue(ElredorProfileEntryId.ReadOnlyTextColor, value); }
        }

        public Color NotesBackgroundColor
        {
            get { return GetProfileValue<Color>(ElredorProfileEntryId.NotesBackgroundColor); }
            set { SetProfileValue(ElredorProfileEntryId.NotesBackgroundColor, value); }
        }

        public bool EnableAbortRequest
        {
            get { return GetProfileValue<bool>(ElredorProfileEntryId.EnableAbortRequest); }
            set { SetProfileValue(ElredorProfileEntryId.EnableAbortRequest, value); }
        }

        public string ToCurrencyFormattedString(double value)
        {
            return value.ToString("C", CultureInfo.CurrentCulture);
        }

        public void ApplySavedDialogSize(Form form)
        {
            form.Size = profile.GetValue(Section + "/Dialogs", form.Name, form.Size);
        }

        public void SaveDialogSize(Form form)
        {
            profile.SetValue(Section + "/Dialogs", form.Name, form.Size);
        }

        public void SaveCalendarWeekRule(string rule)
        {
            profile.SetStringValue(Section + "/" + ElredorProfileEntryId.CalendarWeekRules, CultureInfo.CurrentCulture.Name, rule);
        }

        public CalendarWeekRule GetCalendarWeekRule(string culture = null)
        {
            string rule = profile.GetStringValue(Section + "/" + ElredorProfileEntryId.CalendarWeekRules, culture ?? CultureInfo.CurrentCulture.Name, null);
            CalendarWeekRule value;
            return Enum.TryParse(rule, out value) ? value : CalendarWeekRule.FirstDay;
        }
    }

    /// <summary>
    /// The user's grants, as the application server holds them: each object is asked for once (until
    /// RefreshSecurityInfo) through UserGrants.Get&lt;Kind&gt;Grants with a row of its name and Granted
    /// false; what the server does not answer granted is refused.
    /// </summary>
    public sealed class HostSecurity : IElredorSecurityService
    {
        private readonly ElredorConnection connection;
        private readonly Dictionary<string, bool> grants = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public HostSecurity(ElredorConnection connection)
        {
            this.connection = connection;
        }

        private bool IsGranted(string kind, string name)
        {
            string key = kind + "/" + name;
            bool granted;
            lock (grants)
                if (grants.TryGetValue(key, out granted))
                    return granted;
            ElredorDataRow row = new ElredorDataRow("USERGRANTS_GET" + kind.ToUpperInvariant() + "GRANTS_PARAMETERS");
            row.Add("Name", new ElredorTextAttribute(name));
            row.Add("Granted", new ElredorBoolAttribute(false));
            new ElredorActivityCommand(new ElredorActivityContext(connection, ""), "UserGrants.Get" + kind + "Grants").ExecuteNonQuery(row);
            granted = ((ElredorBoolAttribute)row["Granted"]).GetValue(false);
            lock (grants)
                grants[key] = granted;
            return granted;
        }

        public bool IsActivityGranted(string activityName) { return IsGranted("Activity", activityName); }
        public bool IsViewGranted(string viewName) { return IsGranted("View", viewName); }
        public bool IsPresObjectGranted(string presObjectName) { return IsGranted("PresObject", presObjectName); }
        public bool IsReportGranted(string reportName) { return IsGranted("Report", reportName); }
        public bool IsMethodGranted(string packageName, string methodName) { return IsGranted("Method", packageName + "." + methodName); }
        public bool IsPackageGranted(string packageName) { return IsGranted("Package", packageName); }
        public bool IsSystemPrivilegeGranted(string systemPrivilage) { return IsGranted("SystemPrivilege", systemPrivilage); }
        public void RefreshSecurityInfo()
        {
            lock (grants)
                grants.Clear();
        }
    }

    public sealed class HostContextVariables : IElredorContextSubstitutionVariables
    {
        public string GetValue(string variableId) { return null; }
        public List<string> GetListOnDatatype(string datatype) { return new List<string>(); }
        public string ReplaceString(string stringWithVariables) { return stringWithVariables; }
        public ElredorCondition ReplaceCondition(ElredorCondition condition) { return condition; }
    }
}
