using System;

namespace Weltador.Elredor
{
    /// <summary>
    /// Carries the term cache requests of ElredorTranslation (clear, size) to the host that keeps
    /// the cache; a size request reads back Count.
    /// </summary>
    public class ElredorTermCacheEventArgs : EventArgs
    {
        private int count;

        /// <summary>
        /// Number of terms in the cache, set by the handler of the size request.
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
