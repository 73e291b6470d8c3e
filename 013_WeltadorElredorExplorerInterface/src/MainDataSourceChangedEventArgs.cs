using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Used in Main Data Source Changed events
	/// </summary>
	public class MainDataSourceChangedEventArgs : System.EventArgs
	{
        /// <summary>
        /// An empty name is stored as null, so handlers only need to test for null.
        /// </summary>
        private string activeDataSourceName = null;

        /// <summary>
        /// Normalizes the name so that empty and null both mean no main data source. The setter
        /// does not apply this rule.
        /// </summary>
        public MainDataSourceChangedEventArgs(string activeDataSourceName)
        {
            // A null value is equivalent to main data source not set
            this.activeDataSourceName = ElredorString.HasValue(activeDataSourceName) ? activeDataSourceName : null;
        }

		/// <summary>
		/// Returns the name of data source that is set to be the main.
		/// </summary>
        public string ActiveDataSourceName
		{
            get { return this.activeDataSourceName; }
            // Bypasses the empty-to-null rule from the constructor, so an empty string can reach
            // handlers through here.
            set { this.activeDataSourceName = value; }
        }
	}



	/// <summary>
	/// Used in various data source notification events (e.g. initialized, open, close, refresh).
	/// </summary>
	public class ElredorDataSourceNotificationEventArgs : System.EventArgs
	{
		public ElredorDataSourceNotificationEventArgs(string dataSourceName)
		{
			this.DataSourceName = dataSourceName;
		}

		public string DataSourceName { get; private set; }

		public override string ToString()
		{
			// A name that is null or empty prints as "(null)", so logs never show a blank name.
			return !string.IsNullOrEmpty(this.DataSourceName) ? this.DataSourceName : "(null)";
        }
	}
}
