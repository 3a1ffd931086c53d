using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    //MM.Message.UpdateSubscribeState
    public class UpdateSubscribeState : JceStruct
    {
        /// <summary>
        /// Same layout as SendSubscribeStateToAppletFromLiveRoom and Subscribe: a long at tag 0 and
        /// a bool at tag 1, so their bytes are interchangeable.
        /// </summary>
        public long lPid { get; set; }
        public bool bSubscribe { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bSubscribe = _is.Read(bSubscribe, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bSubscribe, 1);
        }
    }
}
