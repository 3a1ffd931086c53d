/*
 * Bundles three values fixed at construction: an origin time, a time-to-live span and a file name,
 * none of which can change afterward.
 */
using System;

namespace BelvaTra.DiskCache
{
    internal sealed class CacheEntry
    {
        public readonly DateTime Origin;
        public readonly TimeSpan TimeToLive;
        public readonly string FileName;

        public CacheEntry(DateTime o, TimeSpan ttl, string fileName)
        {
            Origin = o;
            TimeToLive = ttl;
            FileName = fileName;
        }
    }
}
