using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class UserSubscribeListReq : JceStruct
    {
        /// <summary>
        /// info may be null after reading when tag 0 is absent; callers must check before use.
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
