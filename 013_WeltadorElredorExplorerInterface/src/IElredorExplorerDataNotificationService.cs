/*
 * Event hub for frequent data changes, with separate events for data sources, the main data
 * source, chart mode, records, the main record and record state. Each event has a matching On
 * method that raises it. EditorBrowsableState.Never hides those raisers from editor completion,
 * but they stay public and any holder of the interface can call them.
 */
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Event API for High Frequency State Change of Windows - Datasources and Records
	/// </summary>
    public interface IElredorExplorerDataNotificationService
    {
		event ElredorDataSourceNotificationEventHandler MainDataSourceChanged;
		/// <summary>
		/// Chart mode changes reuse the data source handler and argument types.
		/// </summary>
		event ElredorDataSourceNotificationEventHandler ChartModeChanged;

		[EditorBrowsable(EditorBrowsableState.Never)]
        void OnChartModeChanged(ElredorDataSourceNotificationEventArgs e);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void OnMainDataSourceChanged(ElredorDataSourceNotificationEventArgs e);

		event ElredorDataSourceNotificationEventHandler DataSourceChanged;

		[EditorBrowsable(EditorBrowsableState.Never)]
		void OnDataSourceChanged(ElredorDataSourceNotificationEventArgs e);

		event ElredorDataRecordNotificationEventHandler MainDataRecordChanged;

		[EditorBrowsable(EditorBrowsableState.Never)]
        void OnMainDataRecordChanged(ElredorDataRecordNotificationEventArgs e);

		event ElredorDataRecordNotificationEventHandler DataRecordChanged;

		[EditorBrowsable(EditorBrowsableState.Never)]
        void OnDataRecordChanged(ElredorDataRecordNotificationEventArgs e);

		/// <summary>
		/// State changes have their own events apart from record content changes; a handler
		/// attached to one is not attached to the other.
		/// </summary>
		event ElredorDataRecordNotificationEventHandler MainDataRecordStateChanged;

		[EditorBrowsable(EditorBrowsableState.Never)]
        void OnMainDataRecordStateChanged(ElredorDataRecordNotificationEventArgs e);

		event ElredorDataRecordNotificationEventHandler DataRecordStateChanged;

		[EditorBrowsable(EditorBrowsableState.Never)]
        void OnDataRecordStateChanged(ElredorDataRecordNotificationEventArgs e);
    }
}
