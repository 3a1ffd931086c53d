using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Cloud game ids mapped to game ids.
    /// </summary>
    public sealed class GetCloudGameMappingInfoRsp : JceStruct
    {
        public Dictionary<string, int> mpCGid2ZenterixGid
        {
            get; set;
        }

        private int _iDefaultGameId = 0;

        public int iDefaultGameId
        {
            get { return _iDefaultGameId; }
            set { _iDefaultGameId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mpCGid2ZenterixGid, 0);
            _os.Write(iDefaultGameId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            mpCGid2ZenterixGid = (Dictionary<string, int>)_is.Read(mpCGid2ZenterixGid, 0, false);
            iDefaultGameId = _is.Read(iDefaultGameId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mpCGid2ZenterixGid, "mpCGid2ZenterixGid");
            _ds.Display(iDefaultGameId, "iDefaultGameId");
        }
    }
}
