/*
 * Caches view metadata in a dictionary keyed by view name, filled either from a compressed
 * per-user isolated-storage file or through loader delegates passed to the constructors. Those
 * delegates are stored in static fields, also on ElredorViewInfo and ElredorColumnInfo, so the
 * newest instance's loaders serve every instance. Loading runs at once on the calling thread;
 * every database load rewrites the cache file and then raises ViewsLoaded, on the UI thread when
 * needed. ViewsLoaded and ServerCacheVersionLoader are cleared after each load. Warning 0618 is
 * suppressed here because BinaryFormatter is used for the cache.
 */
#pragma warning disable 0618
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Weltador.Elredor.Explorer.Interfaces
{
    [
    Serializable()
    ]
    public sealed class ElredorViews : Dictionary<string, ElredorViewInfo>
    {
        /// <summary>
        /// Held while the dictionary is cleared or refilled and the cache file is rewritten.
        /// </summary>
        private object lockObject = new object();
        private static Func<string, IEnumerable<ElredorViewInfo>> ViewLoader;
        private static Func<string> ServerCacheVersionLoader;
        /// <summary>
        /// Callbacks taking a success flag; LoadDictionary sets this to null at the end of every
        /// load, so each callback fires for one load only.
        /// </summary>
        [NonSerialized()]
        private Action<bool> ViewsLoaded;
        [NonSerialized()]
        private string metaCacheFilename;
        /// <summary>
        /// Becomes true once contents came from the cache or the database; LoadDictionary uses it
        /// to skip repeated loads, and NotifyWhenLoaded uses it to decide whether to store a
        /// callback.
        /// </summary>
        [NonSerialized()]
        private bool initialized;
        private string clientCacheVersion;
        private string serverCacheVersion;

        /// <summary>
        /// Deserialization constructor that BinaryFormatter calls when LoadMetaFromCache reads the
        /// cached dictionary; the base class restores the key/value pairs.
        /// </summary>
        private ElredorViews(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Replaces the static loaders for all instances, then loads synchronously. Without a
        /// server cache version loader, this load tries the cache file first and falls back to the
        /// database.
        /// </summary>
        public ElredorViews(Func<string, IEnumerable<ElredorViewInfo>> ViewLoader, Func<ElredorViewInfo, IEnumerable<ElredorColumnInfo>> ColumnLoader, Func<string, IList<KeyValuePair<string, string>>> DataItemsLoader
            , Func<string, string, IEnumerable<KeyValuePair<string, string>>> EnumerationLoader, Func<string, IEnumerable<KeyValuePair<string, string>>> StateEnumerationLoader)
        {
            ElredorViews.ViewLoader = ViewLoader;
            ElredorViewInfo.ColumnLoader = ColumnLoader;
            ElredorViewInfo.DataItemsLoader = DataItemsLoader;
            ElredorColumnInfo.EnumerationLoader = EnumerationLoader;
            ElredorColumnInfo.StateEnumerationLoader = StateEnumerationLoader;
            LoadDictionaryAsync(false);
        }

        /// <summary>
        /// With a server cache version loader, the initial load fetches the server and client cache
        /// versions and then always reads the views from the database.
        /// </summary>
        public ElredorViews(Func<string, IEnumerable<ElredorViewInfo>> ViewLoader, Func<ElredorViewInfo, IEnumerable<ElredorColumnInfo>> ColumnLoader, Func<string, IList<KeyValuePair<string, string>>> DataItemsLoader
            , Func<string, string, IEnumerable<KeyValuePair<string, string>>> EnumerationLoader, Func<string, IEnumerable<KeyValuePair<string, string>>> StateEnumerationLoader, Func<string> ServerCacheVersionLoader)
        {
            ElredorViews.ViewLoader = ViewLoader;
            ElredorViewInfo.ColumnLoader = ColumnLoader;
            ElredorViewInfo.DataItemsLoader = DataItemsLoader;
            ElredorColumnInfo.EnumerationLoader = EnumerationLoader;
            ElredorColumnInfo.StateEnumerationLoader = StateEnumerationLoader;
            ElredorViews.ServerCacheVersionLoader = ServerCacheVersionLoader;
            LoadDictionaryAsync(false);
        }

        /// <summary>
        /// Makes the dictionary reload its content from the database.
        /// </summary>
        public void RefreshDictionaryAsync(Action<bool> callback = null)
        {
            // The callback is added before the load, so it receives this refresh's result, true or
            // false, and is cleared afterwards.
            if (callback != null)
                this.ViewsLoaded += callback;
            // Passing true forces the database path. The load completes before this method
            // returns.
            LoadDictionaryAsync(true);
        }

        /// <summary>
        /// Returns true if the dictionary contains any views, false otherwise.
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                // An empty result from the loaders also reads as not loaded.
                return this.Count > 0;
            }
        }

        public void NotifyWhenLoaded(Action<bool> callback)
        {
            // Once loading has succeeded, the callback is neither stored nor called, so it cannot
            // report a load that has already finished.
            if (!initialized)
            {
                this.ViewsLoaded += callback;
            }
        }

        /// <summary>
        ///  Get ElredorViewInfo for an LU
        ///  
        ///  Search dictionary for values view with ElredorViewInfo.LU equal to luName AND ElredorViewInfo.IsBaseView is true
        /// </summary>
        public ElredorViewInfo GetBaseView(string luName)
        {
            // The LU is matched case-insensitively, and the result is null when no base view
            // matches. If several match, dictionary enumeration order decides which one is
            // returned.
            ElredorViewInfo foundViewInfo = this.Values.FirstOrDefault(a => a.Lu.Equals(luName, StringComparison.InvariantCultureIgnoreCase) && a.IsBaseView);
            return foundViewInfo;
        }

        public ElredorViewInfo GetViewFromReference(string reference)
        {
            string lu;
            string[] keys;
            // The parsed keys are discarded; only the LU part of the reference selects the base
            // view.
            ElredorLuReferenceInfo.ParseReference(reference, out lu, out keys);

            return GetBaseView(lu);
        }

        public ElredorViewInfo GetView(string viewName)
        {
            ElredorViewInfo viewInfo;
            // Returns null for an unknown name instead of throwing KeyNotFoundException.
            return this.TryGetValue(viewName, out viewInfo) ? viewInfo : null;
        }

        internal void LoadMetaFromDatabase()
        {
            lock (lockObject)
            {
                // Add throws ArgumentException if the loader yields two views with the same name,
                // leaving the dictionary partly filled. Under LoadDictionary this ends in
                // ViewsLoaded(false).
                this.Clear();
                foreach (var viewInfo in ViewLoader(null))
                {
                    this.Add(viewInfo.Name, viewInfo);
                }

                // The cache file is rewritten before initialized is set and the callbacks run.
                SaveMetaToCache();
                initialized = true;
                // Raise this event back on the calling thread
                this.OnViewsLoaded(true);
            }
        }

        public void ReloadViewsFromDatabase(string logicalUnitName)
        {
            // The views to remove are collected into a list first, so the dictionary is not
            // modified while it is being enumerated. The LU is compared with a case-sensitive ==,
            // unlike GetBaseView.
            List<ElredorViewInfo> viewsToRemove = new List<ElredorViewInfo>(from pair in this
                                                                    where pair.Value.Lu == logicalUnitName
                                                                    select pair.Value);
            // The LU name is passed to the loader so that only that LU's views are fetched.
            List<ElredorViewInfo> viewsToInsert = new List<ElredorViewInfo>(ViewLoader(logicalUnitName));

            lock (lockObject)
            {
                foreach (ElredorViewInfo viewInfo in viewsToRemove)
                    this.Remove(viewInfo.Name);
                // Add throws if a loaded view name still exists under another LU.
                foreach (ElredorViewInfo viewInfo in viewsToInsert)
                    this.Add(viewInfo.Name, viewInfo);

                SaveMetaToCache();

                // Raises DictionaryChanged, not ViewsLoaded; handlers run on the current thread.
                this.OnDictionaryChanged();
            }
        }

        /// <summary>
        /// Raised when the contents of the dictionary is refreshed.
        /// </summary>
        public event EventHandler DictionaryChanged;

        private void OnDictionaryChanged()
        {
            if (DictionaryChanged != null)
                DictionaryChanged(this, EventArgs.Empty);
        }

        private void OnViewsLoaded(bool succeeded)
        {
            // Marshals the callbacks onto the application's thread through Invoke when needed;
            // otherwise they are called directly.
            if (ViewsLoaded != null)
                if (IElredorApplication.ElredorApplication.InvokeRequired)
                {                    
                    IElredorApplication.ElredorApplication.Invoke(ViewsLoaded, new object[] { succeeded });
                }
                else
                {
                    ViewsLoaded(succeeded);
                }
        }

        private void LoadDictionaryAsync(bool refresh)
        {
            ElredorTrace.WriteLine(ElredorTraceSubCategoryId.VIEWLOADER, String.Format("Views load dictionary start", DateTime.Now.ToString("HH:mm:ss:fff")));
            // RunSynchronously executes the delegate on the calling thread when the scheduler
            // allows it, so construction and refresh normally return only after loading. Wait
            // covers the case where the task has not finished.
            var loadDictionaryTask = new Task(delegate { LoadDictionary(refresh); });
            loadDictionaryTask.RunSynchronously();
            if (loadDictionaryTask == null)
            {
                ElredorTrace.WriteLine(ElredorTraceSubCategoryId.VIEWLOADER, String.Format("View load dictionary task is null", DateTime.Now.ToString("HH:mm:ss:fff")));
            }
            if (loadDictionaryTask != null && !loadDictionaryTask.IsCompleted)
            {
                // Waiting here means a caller on the UI thread blocks while the load runs. The
                // load runs on the calling thread, so a ViewsLoaded callback for that thread is
                // called directly rather than through Invoke.
                loadDictionaryTask.Wait();
            }
            // Handle any exception thrown by the previous task.
            if (loadDictionaryTask != null && loadDictionaryTask.IsFaulted)
            {
                throw new ElredorSystemException("Failed to init Dictionary views load", loadDictionaryTask.Exception);
            }
            ElredorTrace.WriteLine(ElredorTraceSubCategoryId.VIEWLOADER, String.Format("Views loading completed", DateTime.Now.ToString("HH:mm:ss:fff")));
        }

        private void LoadDictionary(bool refresh)
        {
            try
            {
                // On this path the versions are read, and the views are then loaded from the
                // database in every case.
                if (ServerCacheVersionLoader != null)
                {
                    serverCacheVersion = ServerCacheVersionLoader();
                    LoadClientCacheVersion();

                    LoadMetaFromDatabase();
                }
                else
                {
                    // Cases: already loaded and no refresh does nothing; not loaded and no refresh
                    // tries the cache, then the database if the cache fails; a refresh always goes
                    // to the database.
                    if (initialized && !refresh)
                        return;

                    if (!initialized && !refresh)
                        initialized = LoadMetaFromCache();

                    if (!initialized || refresh)
                        LoadMetaFromDatabase();
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported to the callbacks as false, and whatever the dictionary
                // already held is kept.
                Trace("Exception occurred when loading dictionary.\r\nMessage: {0}", ex.Message);
                this.OnViewsLoaded(false);
            }
            // Both are reset even after a failure, so later loads in any instance take the
            // cache-first path and each callback fires at most once.
            ServerCacheVersionLoader = null;
            ViewsLoaded = null;
        }

        private void SaveMetaToCache()
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (Stream stream = GetStorageStream(true))
            {
                // The version string is written first and the dictionary second; LoadMetaFromCache
                // and LoadClientCacheVersion read in the same order.
                formatter.Serialize(stream, serverCacheVersion);
                formatter.Serialize(stream, this);
            }
        }

        private bool LoadMetaFromCache()
        {
            try
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (Stream stream = GetStorageStream(false))
                {
                    // A null stream means the file is missing or the storage could not be opened;
                    // GetStorageStream has already traced the reason.
                    if (stream != null)
                    {
                        clientCacheVersion = (string)formatter.Deserialize(stream);
                        var cachedMetadata = (ElredorViews)formatter.Deserialize(stream);

                        foreach (var pair in cachedMetadata)
                        {
                            // Entries are added to the current contents. A duplicate key throws,
                            // is caught below, and returns false, which leads LoadDictionary to a
                            // database load that clears the dictionary first.
                            this.Add(pair.Key, pair.Value);
                        }

                        initialized = true;
                        this.OnViewsLoaded(true);

                        return true;
                    }
                    else
                    {
                        Trace("No local dictionary cache file found. Load from database instead.");
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                Trace("Exception occured when reading from cache. Cache ignored.");
                return false;
            }
        }

        /// <summary>
        /// Reads only the leading version string from the cache file; the dictionary stored after
        /// it is not read.
        /// </summary>
        private bool LoadClientCacheVersion()
        {
            try
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (Stream stream = GetStorageStream(false))
                {
                    if (stream != null)
                    {
                        clientCacheVersion = (string)formatter.Deserialize(stream);                        
                        return true;
                    }
                    else
                    {
                        Trace("No local dictionary cache version found. Load from database instead.");
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                Trace("Exception occured when reading from cache. Cache ignored.");
                return false;
            }
        }

        private string CacheFileName
        {
            get
            {
                if (ElredorString.IsEmpty(metaCacheFilename))
                {
                    // The file name is keyed by user, language and connection string, so each
                    // combination gets its own cache. Example: a hash of 6699 gives
                    // "MetaViewsCache-1A2B", and a hash of -1 gives "MetaViewsCache-FFFFFFFF".
                    string id = IElredorApplication.ElredorApplication.User.Id + "-"
                                + IElredorApplication.ElredorApplication.CurrentLanguage + "-"
                                + IElredorApplication.ElredorApplication.ConnectionString;
                    metaCacheFilename = string.Format("MetaViewsCache-{0}", id.GetHashCode().ToString("X"));
                }

                return metaCacheFilename;
            }
        }

        private System.IO.Stream GetStorageStream(bool write)
        {
            Stream rawFileStream = null;
            try
            {
                // The store is scoped to the current user and application domain.
                var appStorage = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForDomain();
                if (appStorage == null)
                    return null;

                // Create truncates an existing file. Open throws when the file is missing, which
                // is caught below and turns into null.
                rawFileStream = new System.IO.IsolatedStorage.IsolatedStorageFileStream(CacheFileName,
                    write ? System.IO.FileMode.Create : FileMode.Open, appStorage);
                // Compresses on write and decompresses on read; disposing the DeflateStream also
                // closes the underlying file stream.
                return new System.IO.Compression.DeflateStream(rawFileStream,
                    write ? System.IO.Compression.CompressionMode.Compress : System.IO.Compression.CompressionMode.Decompress);
            }
            catch (Exception ex)
            {
                Trace(ex.Message);
                // The raw stream is disposed here because no DeflateStream was created to own it.
                if (rawFileStream != null)
                    rawFileStream.Dispose();
                return null;
            }
        }

        /// <summary>
        /// The info string is a String.Format pattern filled from args.
        /// </summary>
        private static void Trace(string info, params string[] args)
        {
            ElredorTrace.WriteLine(ElredorTraceSubCategoryId.VIEWLOADER, String.Format(info, args));
        }
    }
}
#pragma warning restore 0618
