using System.Collections;

namespace Zenterix.Login.Session
{
    /// <summary>
    /// Objects stored for one login attempt, looked up by type.
    /// </summary>
    public class SessionCache
    {
        public void AddCache(object sessionCache)
        {
            _sessionCaches.Add(sessionCache);
        }

        /// <summary>
        /// Despite the name, this returns the earliest added entry of type T, or default(T) when
        /// none matches.
        /// </summary>
        public T FindLastCache<T>()
        {
            foreach (var cacheObj in _sessionCaches)
            {
                if (cacheObj is T cache)
                {
                    return cache;
                }
            }

            return default(T);
        }

        private readonly ArrayList _sessionCaches = new ArrayList();
    }
}
