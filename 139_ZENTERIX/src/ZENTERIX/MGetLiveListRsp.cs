using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One page of live rooms.
    /// </summary>
    public sealed class MGetLiveListRsp : JceStruct
    {
        public List<GameLiveInfo> vLives
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vLives, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vLives = (List<GameLiveInfo>)_is.Read(vLives, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vLives, "vLives");
        }
    }
}
