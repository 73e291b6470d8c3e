/*
 * Holds the inputs a search dialog needs: the explorer, the explore source, the hit-count
 * callback, the data source names and where the search runs. Each shorter constructor forwards to
 * the next longer one, filling in a default for the parameter it lacks, so every path ends in the
 * last constructor, the only one that assigns fields. CountHitsRetrieved is never set by a
 * constructor and starts false. PublishedConditionInfo is never set by a constructor either and
 * starts null; its setter is internal, so only code in this assembly can fill it in.
 */
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ElredorSearchDialogSettings
    {
        public IElredorExplorer Explorer { get; set; }

        public IElredorSearchExploreSource SearchExplorerSource { get; set; }

        public CountHitsDelegate CountHitsDelegate { get; set; }

        public ElredorSearchSource SearchSource { get; set; }

        public string DataSourceName { get; set; }

        public string DataSourceDisplayName { get; set; }

        public bool SearchSourceChanged { get; set; }

        public bool CountHitsRetrieved { get; set; }

        /// <summary>
        /// Stays null until code in this assembly assigns it; no constructor takes a value for it.
        /// </summary>
        public PublishedConditionInfo PublishedConditionInfo { get; internal set; }

        /// <summary>
        /// The setter is protected, so after construction only a derived class can replace the
        /// delegate passed to the longest constructor.
        /// </summary>
        public PublishedConditionDelegate PublishedConditionDelegate { get; protected set; }

        /// <summary>
        /// Uses an empty display name and MainDataSource as the search source, then lets the next
        /// overload default searchSourceChanged to false and the delegate to null.
        /// </summary>
        public ElredorSearchDialogSettings(IElredorExplorer explorer,
                                            IElredorSearchExploreSource searchExplorerSource,
                                            CountHitsDelegate countDelegate,
                                            string dataSourceName)
            : this(explorer, searchExplorerSource, countDelegate, dataSourceName, string.Empty, ElredorSearchSource.MainDataSource)
        {
        }

        /// <summary>
        /// Same defaults as the four-argument overload, but the caller chooses searchSourceChanged.
        /// </summary>
        public ElredorSearchDialogSettings(IElredorExplorer explorer,
                                            IElredorSearchExploreSource searchExplorerSource,
                                            CountHitsDelegate countDelegate,
                                            string dataSourceName,
                                            bool searchSourceChanged)
            : this(explorer, searchExplorerSource, countDelegate, dataSourceName, string.Empty, ElredorSearchSource.MainDataSource, searchSourceChanged)
        {
        }

        /// <summary>
        /// Defaults searchSourceChanged to false, then the next overload adds a null
        /// published-condition delegate.
        /// </summary>
        public ElredorSearchDialogSettings(IElredorExplorer explorer,
                                            IElredorSearchExploreSource searchExplorerSource,
                                            CountHitsDelegate countDelegate,
                                            string dataSourceName,
                                            string dataSourceDisplayName,
                                            ElredorSearchSource searchSource)
            : this(explorer, searchExplorerSource, countDelegate, dataSourceName, dataSourceDisplayName, searchSource, false)
        {
        }

        /// <summary>
        /// Forwards with a null PublishedConditionDelegate, so callers that do not publish
        /// conditions need not pass one.
        /// </summary>
        public ElredorSearchDialogSettings(IElredorExplorer explorer,
                                            IElredorSearchExploreSource searchExplorerSource,
                                            CountHitsDelegate countDelegate,
                                            string dataSourceName,
                                            string dataSourceDisplayName,
                                            ElredorSearchSource searchSource,
                                            bool searchSourceChanged)
            : this(explorer, searchExplorerSource, countDelegate, dataSourceName, dataSourceDisplayName, searchSource, searchSourceChanged, null)
        {
        }

        /// <summary>
        /// The only constructor that assigns fields. No argument is checked, so null values are
        /// stored as given.
        /// </summary>
        public ElredorSearchDialogSettings(IElredorExplorer explorer,
                                            IElredorSearchExploreSource searchExplorerSource,
                                            CountHitsDelegate countDelegate,
                                            string dataSourceName,
                                            string dataSourceDisplayName,
                                            ElredorSearchSource searchSource,
                                            bool searchSourceChanged,
                                            PublishedConditionDelegate publishedConditionDelegate)
        {
            Explorer = explorer;
            SearchExplorerSource = searchExplorerSource;
            CountHitsDelegate = countDelegate;
            DataSourceName = dataSourceName;
            DataSourceDisplayName = dataSourceDisplayName;
            SearchSource = searchSource;
            SearchSourceChanged = searchSourceChanged;
            this.PublishedConditionDelegate = publishedConditionDelegate;
        }
    }
}
