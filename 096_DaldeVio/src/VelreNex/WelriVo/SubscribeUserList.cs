using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class SubscribeUserList : JceStruct
    {
        public long lReqId { get; set; }
        /// <summary>
        /// Starts null; after ReadFrom it stays null if tag 1 is missing.
        /// </summary>
        public List<long> vUserList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lReqId = _is.Read(lReqId, 0, false);
            // The stream fills the list by its own element type, so the cast must match the
            // declared List<long>.
            vUserList = (List<long>)_is.Read(vUserList, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lReqId, 0);
            _os.Write(vUserList, 1);
        }
    }
}
