/*
 * Response with a title string at tag 0 and a list of LMPresenterInfo at tag 1, encoded by
 * WriteTo, decoded by ReadFrom and printed by Display in that same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMatchPresenterListRsp : JceStruct
    {
        public string sTitle
        {
            get => this._sTitle; 
            set => this._sTitle = value;
        }

        public List<LMPresenterInfo> vList { get; set; }

        /// <summary>
        /// Starts empty so the title written at tag 0 is a string even when it is never set.
        /// </summary>
        private string _sTitle = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTitle, 0, true);
            _os.Write((object)this.vList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTitle = _is.Read(this.sTitle, 0, false);
            this.vList = (List<LMPresenterInfo>)_is.Read<List<LMPresenterInfo>>(this.vList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.sTitle, "sTitle");
            d.Display<LMPresenterInfo>(this.vList, "vList");
        }
    }
}
