using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class CommentCornerMark : JceStruct
    {
        private int _iId;

        private string _sContent = "";

        public int iId
        {
            get
            {
                return this._iId;
            }
            set
            {
                this._iId = value;
            }
        }
        public string sContent
        {
            get
            {
                return this._sContent;
            }
            set
            {
                this._sContent = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sContent, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);
            this.sContent = _is.Read(this.sContent, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iId, "iId");
            jceDisplayer.Display(this.sContent, "sContent");
        }
    }
}
