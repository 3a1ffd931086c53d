/*
 * Holds a peer-to-peer setting: an overall enable flag and a list of named entries, each enabled
 * separately.
 */
using System.Collections.Generic;

namespace SeldaRex.Model
{
    public class P2pConfigBusiness
    {
        public int enable { get; set; }
        public string name { get; set; } = "";
    }

    public class P2pConfig
    {
        public int enable { get; set; }
        public List<P2pConfigBusiness> business { get; set; }
    }
}
