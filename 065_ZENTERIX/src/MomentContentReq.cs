/*
 * Request message for a moment's content, carrying a user identity, a moment id, a video id and a
 * free flag under Jce tags 0 to 3. WriteTo and ReadFrom must keep these tag numbers in step,
 * because a reader assigns values by tag.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 小视频请求接口
    /// </summary>
    public sealed class MomentContentReq : JceStruct
    {
        /// <summary>
        /// tId has no initializer and is null until it is set or read. The three numeric fields
        /// default to 0.
        /// </summary>
        public UserId tId { get; set; }

        private long _lMomId = 0L;
        public long lMomId
        {
            get { return _lMomId; }
            set { _lMomId = value; }
        }

        private long _lVideoId = 0L;
        public long lVideoId
        {
            get { return _lVideoId; }
            set { _lVideoId = value; }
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
            _os.Write(lMomId, 1);
            _os.Write(lVideoId, 2);
            _os.Write(iFreeFlag, 3);
        }

        /// <summary>
        /// For example, a fresh instance read from a stream that carries only tags 0 and 1 ends
        /// with lVideoId 0 and iFreeFlag 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(this.tId, 0, false);
            lMomId = _is.Read(this.lMomId, 1, false);
            lVideoId = _is.Read(this.lVideoId, 2, false);
            iFreeFlag = _is.Read(this.iFreeFlag, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lMomId, "lMomId");
            _ds.Display(this.lVideoId, "lVideoId");
            _ds.Display(this.iFreeFlag, "iFreeFlag");
        }
    }
}
