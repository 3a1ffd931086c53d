/*
 * Response message describing a view limit: a type code, a message, a title and a pay link, plus
 * an attached video record and a string map. The six fields map to Jce tags 0 through 5. WriteTo
 * and ReadFrom use the same numbers, so a peer built on the same tag layout can decode what the
 * other writes. Display renders the fields in tag order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 查询滚动视频限制响应接口
    /// </summary>
    public sealed class GetVideoViewLimitInfoRsp : JceStruct
    {
        private int _iLimitType = (int)0;
        public int iLimitType
        {
            get { return _iLimitType; }
            set { _iLimitType = value; }
        }

        /// <summary>
        /// The string fields start as empty strings. The object-typed tVideoInfo and mpExtend have
        /// no initializer and start null.
        /// </summary>
        private string _sLimitMessage = "";
        public string sLimitMessage
        {
            get { return _sLimitMessage; }
            set { _sLimitMessage = value; }
        }

        private string _sLimitTitle = "";
        public string sLimitTitle
        {
            get { return _sLimitTitle; }
            set { _sLimitTitle = value; }
        }

        private string _sPayUrl = "";
        public string sPayUrl
        {
            get { return _sPayUrl; }
            set { _sPayUrl = value; }
        }

        public VideoInfo tVideoInfo { get; set; }

        public Dictionary<string, string> mpExtend { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLimitType, 0);
            _os.Write(sLimitMessage, 1,true);
            _os.Write(sLimitTitle, 2,true);
            _os.Write(sPayUrl, 3,true);
            _os.Write(tVideoInfo, 4);
            _os.Write(mpExtend, 5);
        }

        /// <summary>
        /// Every tag is read as optional. tVideoInfo and mpExtend come back as the reader's return
        /// value cast to their declared types, so a different type stored at tag 4 or 5 throws on
        /// the cast.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iLimitType = _is.Read(this.iLimitType, 0, false);
            sLimitMessage = _is.Read(this.sLimitMessage, 1, false);
            sLimitTitle = _is.Read(this.sLimitTitle, 2, false);
            sPayUrl = _is.Read(this.sPayUrl, 3, false);
            tVideoInfo = (VideoInfo)_is.Read(this.tVideoInfo, 4, false);
            mpExtend = (Dictionary<string, string>)_is.Read(this.mpExtend, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iLimitType, "iLimitType");
            _ds.Display(this.sLimitMessage, "sLimitMessage");
            _ds.Display(this.sLimitTitle, "sLimitTitle");
            _ds.Display(this.sPayUrl, "sPayUrl");
            _ds.Display(this.tVideoInfo, "tVideoInfo");
            _ds.Display(this.mpExtend, "mpExtend");
        }
    }
}
