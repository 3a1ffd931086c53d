/*
 * Holds a long lPid with two sets of group names; the sets ignore duplicate entries.
 */
using System.Collections.Generic;

namespace DaldeVio.Module.Watch
{
    public class CrossRegGroupInfo
    {
        public long lPid;

        public HashSet<string> mapGlobalGroup = new HashSet<string>();

        public HashSet<string> mapP2PGroup = new HashSet<string>();
    }
}
