// Stand-in for Microsoft.OData.Client 7.x: the observable collection that loads query results and tracks changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.OData.Client
{
    internal interface IDataServiceCollectionLoad
    {
        void LoadItems(IEnumerable items, DataServiceContext context);
    }

    public sealed class LoadCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal LoadCompletedEventArgs(QueryOperationResponse response, Exception error) : base(error, false, null) { QueryOperationResponse = response; }
        public QueryOperationResponse QueryOperationResponse { get; }
    }

    /// <summary>
    /// With AutoChangeTracking, items added to the collection are added to the context (in the
    /// entity set of the query that filled it), removed items are deleted, and property changes
    /// mark the entity as modified.
    /// </summary>
    public class DataServiceCollection<T> : ObservableCollection<T>, IDataServiceCollectionLoad
    {
        private readonly TrackingMode trackingMode;
        private DataServiceContext context;
        private string entitySetName;
        private bool loading;

        public DataServiceCollection() : this(null, TrackingMode.AutoChangeTracking) { }
        public DataServiceCollection(IEnumerable<T> items) : this(items, TrackingMode.AutoChangeTracking) { }

        public DataServiceCollection(IEnumerable<T> items, TrackingMode trackingMode)
        {
            this.trackingMode = trackingMode;
            if (items != null) Load(items);
        }

        public event EventHandler<LoadCompletedEventArgs> LoadCompleted;

        public void Load(IEnumerable<T> items)
        {
            if (items == null) throw new ArgumentNullException(nameof(items));
            if (items is DataServiceQuery<T> query)
            {
                Bind(query.Context, query.Path);
                LoadItems(query.Execute(), query.Context);
            }
            else if (items is QueryOperationResponse<T> response && response.Query is DataServiceQuery<T> q)
            {
                Bind(q.Context, q.Path);
                LoadItems(response, q.Context);
            }
            else
            {
                LoadItems(items, null);
            }
        }

        public void Load(T item) { LoadItems(new[] { item }, null); }

        public void LoadAsync(IQueryable<T> query)
        {
            // The load waits for its answer on a thread of its own, not on one of the pool (Mono's requests need those).
            Task.Factory.StartNew(() =>
            {
                Exception error = null;
                // Any IQueryable is accepted here; one that is not a DataServiceQuery is just
                // enumerated by Load. The library's LoadAsync throws an ArgumentException for a
                // query that is not a DataServiceQuery<T>.
                try { Load(query); }
                catch (Exception ex) { error = ex; }
                LoadCompleted?.Invoke(this, new LoadCompletedEventArgs(new QueryOperationResponse<T>(query as DataServiceRequest, this.ToList()) { Error = error }, error));
            }, TaskCreationOptions.LongRunning);
        }

        public void LoadAsync()
        {
            // No request is sent here: the event only reports the items already in the collection.
            // The library's LoadAsync() instead loads the collection from the service when it is
            // an entity's navigation property, and throws InvalidOperationException otherwise.
            Task.Run(() => LoadCompleted?.Invoke(this, new LoadCompletedEventArgs(new QueryOperationResponse<T>(null, this.ToList()), null)));
        }

        private void Bind(DataServiceContext queryContext, string path)
        {
            if (context == null) context = queryContext;
            if (entitySetName == null && path != null && path.IndexOfAny(new[] { '(', '/' }) < 0) entitySetName = path;
        }

        void IDataServiceCollectionLoad.LoadItems(IEnumerable items, DataServiceContext source) { LoadItems(items.Cast<T>(), source); }

        private void LoadItems(IEnumerable<T> items, DataServiceContext source)
        {
            if (context == null) context = source;
            var list = items.ToList();
            loading = true;
            try
            {
                foreach (var item in list)
                {
                    if (!Contains(item)) Add(item);
                }
            }
            finally { loading = false; }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (trackingMode != TrackingMode.AutoChangeTracking || item == null) return;
            if (item is INotifyPropertyChanged n) { n.PropertyChanged -= ItemChanged; n.PropertyChanged += ItemChanged; }
            if (!loading && context != null && entitySetName != null && context.GetEntityDescriptor(item) == null)
            {
                context.AddObject(entitySetName, item);
            }
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            if (trackingMode != TrackingMode.AutoChangeTracking || item == null) return;
            if (item is INotifyPropertyChanged n) n.PropertyChanged -= ItemChanged;
            if (context != null && context.GetEntityDescriptor(item) != null) context.DeleteObject(item);
        }

        protected override void ClearItems()
        {
            if (trackingMode == TrackingMode.AutoChangeTracking)
                foreach (var item in this) if (item is INotifyPropertyChanged n) n.PropertyChanged -= ItemChanged;
            base.ClearItems();
        }

        private void ItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Materializer.Applying > 0 || context == null) return;
            context.PropertyChangedOn(sender, e.PropertyName);
        }
    }
}
