/*
 * Response carrying a list of LiveChannelInfo entries, a cache id, a total count and a trace
 * string at tags 0 to 3. WriteTo and ReadFrom use the same numbering, and Display prints the
 * fields in tag order. The cache id shares its name with the request's sCacheId, but no code here
 * copies one to the other.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLivePageInfoRsp : JceStruct
    {
        /// <summary>
        /// Null on a new object until set or read, unlike the two strings, which start empty.
        /// </summary>
        public List<LiveChannelInfo> vLiveInfo { get; set; }
        public string sCacheId
        {
            get
            {
                return this._sCacheId;
            }
            set
            {
                this._sCacheId = value;
            }
        }
        public int iTotalNum
        {
            get
            {
                return this._iTotalNum;
            }
            set
            {
                this._iTotalNum = value;
            }
        }
        public string sTraceId
        {
            get
            {
                return this._sTraceId;
            }
            set
            {
                this._sTraceId = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vLiveInfo, 0);
            _os.Write(this.sCacheId, 1, true);
            _os.Write(this.iTotalNum, 2);
            _os.Write(this.sTraceId, 3, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each call keeps the current value when its tag is not required and not found, so
            // partial data updates only the fields it carries.
            this.vLiveInfo = _is.Read<List<LiveChannelInfo>>(this.vLiveInfo, 0, false);
            this.sCacheId = _is.Read(this.sCacheId, 1, false);
            this.iTotalNum = _is.Read(this.iTotalNum, 2, false);
            this.sTraceId = _is.Read(this.sTraceId, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.vLiveInfo, "vLiveInfo");
            _jceDisplayer.Display(this.sCacheId, "sCacheId");
            _jceDisplayer.Display(this.iTotalNum, "iTotalNum");
            _jceDisplayer.Display(this.sTraceId, "sTraceId");
        }
        private int _iTotalNum;
        private string _sCacheId = "";
        private string _sTraceId = "";
    }
}
