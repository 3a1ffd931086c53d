/*
 * Request message carrying a user identity, a video id and a free flag in the Jce tagged format.
 * WriteTo writes the three fields under tags 0, 1 and 2, ReadFrom reads them back under the same
 * tags, and Display prints them in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 查询滚动视频限制请求接口
    /// </summary>
    public sealed class GetVideoViewLimitInfoReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lVid = 0L;
        public long lVid
        {
            get { return _lVid; }
            set { _lVid = value; }
        }

        private int _iFreeFlag = 0;
        public int iFreeFlag
        {
            get { return _iFreeFlag; }
            set { _iFreeFlag = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lVid, 1);
            _os.Write(iFreeFlag, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the property's current value and false for "required", so a missing
            // tag leaves the property unchanged. These tag numbers must stay equal to those in
            // WriteTo.
            tId = (UserId)_is.Read(this.tId, 0, false);
            lVid = _is.Read(this.lVid, 1, false);
            iFreeFlag = _is.Read(this.iFreeFlag, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lVid, "lVid");
            _ds.Display(this.iFreeFlag, "iFreeFlag");
        }
    }
}
