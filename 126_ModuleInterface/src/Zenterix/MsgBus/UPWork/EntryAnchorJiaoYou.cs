using System.Collections.Generic;

namespace Zenterix.MsgBus.UPWork
{
    public class EntryAnchorJiaoYou
    {
        public bool bEnter { get; set; }
        public List<byte> objLivingInfo { get; set; }
        /// <summary>
        /// Extra entry values; the receiver casts it to Dictionary&lt;string, object&gt;.
        /// </summary>
        public object externObj { get; set; }
    }

    public class BigFreeze
    {
        public bool bFreeze { get; set; }
    }
}
