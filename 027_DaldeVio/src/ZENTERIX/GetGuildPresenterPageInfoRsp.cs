/*
 * Response for one page of SSPresenterInfo entries with a total count and a page size, at tags 0
 * to 2 in both WriteTo and ReadFrom. Display prints the list followed by the two counts.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetGuildPresenterPageInfoRsp : JceStruct
    {
        public List<SSPresenterInfo> vPresenterInfo { get; set; }
        /// <summary>
        /// Kept separate from the length of vPresenterInfo; no code here checks one against the
        /// other.
        /// </summary>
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
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vPresenterInfo, 0);
            _os.Write(this.iTotalNum, 1);
            _os.Write(this.iPageSize, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read hands in the current value as the default, so tags missing from the stream
            // leave the list, count and size as they were before the call.
            this.vPresenterInfo = _is.Read<List<SSPresenterInfo>>(this.vPresenterInfo, 0, false);
            this.iTotalNum = _is.Read(this.iTotalNum, 1, false);
            this.iPageSize = _is.Read(this.iPageSize, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.vPresenterInfo, "vPresenterInfo");
            _jceDisplayer.Display(this.iTotalNum, "iTotalNum");
            _jceDisplayer.Display(this.iPageSize, "iPageSize");
        }
        private int _iTotalNum;
        private int _iPageSize;
    }
}
