using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class UserSubscribeListRsp : JceStruct
    {
        /// <summary>
        /// Identical layout to UserSubscribeListReq, so a request body also parses as a response.
        /// </summary>
        public SubscribeUserList info { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            info = (SubscribeUserList)_is.Read(info, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(info, 0);
        }
    }
}
