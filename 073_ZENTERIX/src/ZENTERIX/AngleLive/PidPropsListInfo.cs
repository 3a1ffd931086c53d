/*
 * Holds a versioned map from integer keys to ZENTERIX.PropsPidInfo entries.
 */
using System.Collections.Generic;

namespace Zenterix.AngleLive
{
    public class PidPropsListInfo
    {
        public long lPidListVersion { get; set; }
        public Dictionary<int, ZENTERIX.PropsPidInfo> vInfo = new Dictionary<int, ZENTERIX.PropsPidInfo>();
    }
}
