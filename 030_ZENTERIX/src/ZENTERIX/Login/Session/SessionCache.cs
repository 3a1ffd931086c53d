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
        /// Returns the latest added entry of type T, or default(T) when none matches.
        /// </summary>
        public T FindLastCache<T>()
        {
            for (int i = _sessionCaches.Count - 1; i >= 0; i--)
            {
                if (_sessionCaches[i] is T cache)
                {
                    return cache;
                }
            }

            return default(T);
        }

        private readonly ArrayList _sessionCaches = new ArrayList();
    }
}
