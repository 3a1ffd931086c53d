using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class CommentAttach : JceStruct
    {
        private int _iType;

        private string _sContent = "";

        private string _sFileMD5 = "";

        public int iType
        {
            get
            {
                return this._iType;
            }
            set
            {
                this._iType = value;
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
        public string sFileMD5
        {
            get
            {
                return this._sFileMD5;
            }
            set
            {
                this._sFileMD5 = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            _os.Write(this.sContent, 1, true);
            _os.Write(this.sFileMD5, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iType = _is.Read(this.iType, 0, false);
            this.sContent = _is.Read(this.sContent, 1, false);
            this.sFileMD5 = _is.Read(this.sFileMD5, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iType, "iType");
            jceDisplayer.Display(this.sContent, "sContent");
            jceDisplayer.Display(this.sFileMD5, "sFileMD5");
        }
    }
}
