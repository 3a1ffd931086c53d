/*
 * Request describing a page of results: a page number, a page size, a cache id string and two
 * integer type codes, at tags 0 to 4. WriteTo writes them in that order, ReadFrom reads each back
 * from the same tag, and Display prints them with their names. Every property is backed by a
 * value-type field or an initialized string, so none of them is null on a new object.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLivePageInfoReq : JceStruct
    {
        public int iPageNum
        {
            get
            {
                return this._iPageNum;
            }
            set
            {
                this._iPageNum = value;
            }
        }
        public int iPageSize
        {
            get
            {
                return this._iPageSize;
            }
            set
            {
                this._iPageSize = value;
            }
        }
        /// <summary>
        /// Sent under tag 2, between the two paging numbers and the type codes; GetLivePageInfoRsp
        /// also carries a string with this name at its tag 1.
        /// </summary>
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
        public int iTerminalType
        {
            get
            {
                return this._iTerminalType;
            }
            set
            {
                this._iTerminalType = value;
            }
        }
        public int iKeywordType
        {
            get
            {
                return this._iKeywordType;
            }
            set
            {
                this._iKeywordType = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iPageNum, 0);
            _os.Write(this.iPageSize, 1);
            _os.Write(this.sCacheId, 2, true);
            _os.Write(this.iTerminalType, 3);
            _os.Write(this.iKeywordType, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read passes the current value as the default. For example, a stream carrying
            // only tags 0 and 1 sets the page number and size and leaves sCacheId empty on a new
            // object.
            this.iPageNum = _is.Read(this.iPageNum, 0, false);
            this.iPageSize = _is.Read(this.iPageSize, 1, false);
            this.sCacheId = _is.Read(this.sCacheId, 2, false);
            this.iTerminalType = _is.Read(this.iTerminalType, 3, false);
            this.iKeywordType = _is.Read(this.iKeywordType, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.iPageNum, "iPageNum");
            _jceDisplayer.Display(this.iPageSize, "iPageSize");
            _jceDisplayer.Display(this.sCacheId, "sCacheId");
            _jceDisplayer.Display(this.iTerminalType, "iTerminalType");
            _jceDisplayer.Display(this.iKeywordType, "iKeywordType");
        }
        /// <summary>
        /// Declared in a different order from the tags; only the tag numbers in WriteTo and
        /// ReadFrom decide the wire layout.
        /// </summary>
        private int _iPageNum;
        private int _iPageSize;
        private int _iTerminalType;
        private int _iKeywordType;
        private string _sCacheId = "";
    }
}
