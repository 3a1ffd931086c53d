using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One page of cloud games; iHasMore is 1 while pages follow.
    /// </summary>
    public sealed class GetCloudGameBaseInfoRsp : JceStruct
    {
        public List<CloudGameBaseInfo> vCloudGame
        {
            get; set;
        }

        private int _iHasMore = 0;

        public int iHasMore
        {
            get { return _iHasMore; }
            set { _iHasMore = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vCloudGame, 0);
            _os.Write(iHasMore, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vCloudGame = (List<CloudGameBaseInfo>)_is.Read(vCloudGame, 0, false);
            iHasMore = _is.Read(iHasMore, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vCloudGame, "vCloudGame");
            _ds.Display(iHasMore, "iHasMore");
        }
    }
}
