/*
 * Jce-serializable description of one live-room sub tab. Its id, title, action and tab type sit at
 * tags 0 to 3, are written and read in that order, and are printed field by field by Display.
 */
using Wup.Jce;

 

namespace DaldeVio.Taf.ZENTERIX
{
    public sealed class PcLiveRoomSubTab : JceStruct
    {
        /// <summary>
        /// The three string fields start as empty strings rather than null.
        /// </summary>
        private string _sTabId = "";
        public string sTabId
        {
            get { return this._sTabId; }
            set { this._sTabId = value; }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return this._sTitle; }
            set { this._sTitle = value; }
        }

        private string _sAction = "";
        public string sAction
        {
            get { return this._sAction; }
            set { this._sAction = value; }
        }

        private int _iTabType = 0;
        public int iTabType
        {
            get { return this._iTabType; }
            set { this._iTabType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The strings are written with an extra true argument and the integer is not; ReadFrom
            // reads all four as not required.
            _os.Write(this.sTabId, 0,true);
            _os.Write(this.sTitle, 1,true);
            _os.Write(this.sAction, 2,true);
            _os.Write(this.iTabType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read is given the field's current value, and its result replaces the field.
            this.sTabId = _is.Read(this.sTabId, 0, false);
            this.sTitle = _is.Read(this.sTitle, 1, false);
            this.sAction = _is.Read(this.sAction, 2, false);
            this.iTabType = _is.Read(this.iTabType, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sTabId, "sTabId");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.sAction, "sAction");
            _ds.Display(this.iTabType, "iTabType");
        }
    }
}
