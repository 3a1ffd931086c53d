/*
 * Plain settings objects: one global enable value plus a list of named per-business enable values.
 */
using System.Collections.Generic;

namespace Zenterix.Update
{
    public class P2pConfigBusiness
    {
        public string name { set; get; } = "";
        public int enable { set; get; }
    }

    public class P2pConfig
    {
        public int enable { set; get; }
        public List<P2pConfigBusiness> business { set; get; }
    }
}
