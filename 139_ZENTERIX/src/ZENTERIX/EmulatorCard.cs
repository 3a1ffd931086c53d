using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The corner mark list at tag 3 and the button at tag 4 start as null. Only the strings and
    /// lGameId have defaults.
    /// </summary>
    public sealed class EmulatorCard : JceStruct
    {
        public EmulatorCard()
        {
        }

        public string sTitle
        {
            get
            {
                return this._sTitle;
            }
            set
            {
                this._sTitle = value;
            }
        }

        public string sDesc
        {
            get
            {
                return this._sDesc;
            }
            set
            {
                this._sDesc = value;
            }
        }

        public string sCover
        {
            get
            {
                return this._sCover;
            }
            set
            {
                this._sCover = value;
            }
        }

        public List<CornerMark> vCornerMark { get; set; }

        public EmulatorCardButton tButton { get; set; }

        public string sAction
        {
            get
            {
                return this._sAction;
            }
            set
            {
                this._sAction = value;
            }
        }

        public long lGameId
        {
            get
            {
                return this._lGameId;
            }
            set
            {
                this._lGameId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTitle, 0, true);
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.sCover, 2, true);
            // The cast to object selects the generic list overload of Write.
            _os.Write((object)this.vCornerMark, 3);
            _os.Write(this.tButton, 4);
            _os.Write(this.sAction, 5, true);
            _os.Write(this.lGameId, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTitle = _is.Read(this.sTitle, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.sCover = _is.Read(this.sCover, 2, false);
            this.vCornerMark = (List<CornerMark>)_is.Read(this.vCornerMark, 3, false);
            this.tButton = (EmulatorCardButton)_is.Read(this.tButton, 4, false);
            this.sAction = _is.Read(this.sAction, 5, false);
            this.lGameId = _is.Read(this.lGameId, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sTitle, "sTitle");
            jceDisplayer.Display(this.sDesc, "sDesc");
            jceDisplayer.Display(this.sCover, "sCover");
            jceDisplayer.Display<CornerMark>(this.vCornerMark, "vCornerMark");
            jceDisplayer.Display<EmulatorCardButton>(this.tButton, "tButton");
            jceDisplayer.Display(this.sAction, "sAction");
            jceDisplayer.Display(this.lGameId, "lGameId");
        }

        private string _sTitle = "";

        private string _sDesc = "";

        private string _sCover = "";

        private string _sAction = "";

        private long _lGameId;
    }
}
