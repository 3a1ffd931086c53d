using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GameFixInfo : JceStruct
    {
        private int _iGameId;

        private string _sGameFullName = "";

        private string _sImageUrl = "";

        private string _sSkipUrl = "";

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        public string sGameFullName
        {
            get
            {
                return this._sGameFullName;
            }
            set
            {
                this._sGameFullName = value;
            }
        }

        public string sImageUrl
        {
            get
            {
                return this._sImageUrl;
            }
            set
            {
                this._sImageUrl = value;
            }
        }

        //单击到跳转地址
        public string sSkipUrl
        {
            get
            {
                return this._sSkipUrl;
            }
            set
            {
                this._sSkipUrl = value;
            }
        }

        /// <summary>
        /// The tag numbers fix each field's wire position. Tag 3 carries the jump address used when
        /// a tile is clicked.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
            _os.Write(this.sGameFullName, 1, false);
            _os.Write(this.sImageUrl, 2, false);
            _os.Write(this.sSkipUrl, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
            this.sGameFullName = _is.Read(this.sGameFullName, 1, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 2, false);
            this.sSkipUrl = _is.Read(this.sSkipUrl, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer __sStatus = new JceDisplayer(_os, _level);
            __sStatus.Display(this.iGameId, "iGameId");
            __sStatus.Display(this.sGameFullName, "sGameFullName");
            __sStatus.Display(this.sImageUrl, "sImageUrl");
            __sStatus.Display(this.sSkipUrl, "sSkipUrl");
        }
    }
}
