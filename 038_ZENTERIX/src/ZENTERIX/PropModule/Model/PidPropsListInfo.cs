/*
 * Holds a version number and a prop-info map keyed by int, which starts empty.
 */
using System.Collections.Generic;

namespace Zenterix.PropModule.Model
{
    /// <summary>
    /// 正常道具列表
    /// </summary>
    public class PidPropsListInfo
    {
        public long lPidListVersion { get; set; }
        public Dictionary<int, ZENTERIX.PropsPidInfo> vInfo = new Dictionary<int, ZENTERIX.PropsPidInfo>();
    }
}
