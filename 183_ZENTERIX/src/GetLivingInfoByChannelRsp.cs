/*
 * Response holding one list of GameLiveInfo at tag 0, which WriteTo encodes, ReadFrom decodes and
 * Display prints.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetLivingInfoByChannelRsp : JceStruct
    {
        public List<GameLiveInfo> vGameLiveInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vGameLiveInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is missing from the stream, the property keeps its prior value, which is
            // null on a new instance.
            this.vGameLiveInfo = (List<GameLiveInfo>)_is.Read<List<GameLiveInfo>>(this.vGameLiveInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<GameLiveInfo>(this.vGameLiveInfo, "vGameLiveInfo");
        }
    }
}
