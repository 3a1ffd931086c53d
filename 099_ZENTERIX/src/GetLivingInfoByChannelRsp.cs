/*
 * Response message that wraps a single list of live game entries under Jce tag 0. WriteTo,
 * ReadFrom and Display each handle only that list.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLivingInfoByChannelRsp : JceStruct
    {
        public List<GameLiveInfo> vGameLiveInfo
        {
            get;
            set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vGameLiveInfo, 0);
        }

        /// <summary>
        /// The tag is read as optional, so an absent list leaves the property unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vGameLiveInfo = (List<GameLiveInfo>)_is.Read<List<GameLiveInfo>>(vGameLiveInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<GameLiveInfo>(vGameLiveInfo, "vGameLiveInfo");
        }

    }

}
