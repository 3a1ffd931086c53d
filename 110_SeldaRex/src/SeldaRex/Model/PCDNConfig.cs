/*
 * Holds nested settings: overall enable and allUseCurl flags, then named entries, each with an
 * enable flag and rules pairing oriHost with replaceHost.
 */
using System.Collections.Generic;

namespace SeldaRex.Model
{
    public class PCDNConfigBusinessRules
    {
        public string oriHost { get; set; } = "";
        public string replaceHost { get; set; } = "";
    }

    public class PCDNConfigBusiness
    {
        public int enable { get; set; }
        public string name { get; set; } = "";
        /// <summary>
        /// Unlike name, this list has no initializer and stays null unless assigned.
        /// </summary>
        public List<PCDNConfigBusinessRules> pcdnRules { get; set; }
    }

    public class PCDNConfig
    {
        public int enable { get; set; }
        public int allUseCurl { get; set; }
        public List<PCDNConfigBusiness> business { get; set; }
    }
}
