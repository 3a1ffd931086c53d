/*
 * Defines a six-field record, two longs, three strings and an int, that is written to and read
 * from the Jce tagged binary format and can print itself as text. WriteTo and ReadFrom must give
 * each field the same tag, from 0 for lBusinessId to 5 for iStatus, so that an item written by one
 * side reads back intact on the other. Display walks the same fields in the same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class FGCommonWelfareItem : JceStruct
    {
        /// <summary>
        /// The strings start as empty rather than null, so a freshly built item already has a value
        /// to write and a fallback to hand to ReadFrom.
        /// </summary>
        private string _sTitle = "";
        private string _sDesc = "";
        private string _sIcon = "";
        private long _lBusinessId;
        private long _lWelfareId;
        private int _iStatus;

        public long lBusinessId
        {
            get => this._lBusinessId;
            set => this._lBusinessId = value;
        }

        public long lWelfareId
        {
            get => this._lWelfareId;
            set => this._lWelfareId = value;
        }

        public string sTitle
        {
            get => this._sTitle;
            set => this._sTitle = value;
        }

        public string sDesc
        {
            get => this._sDesc;
            set => this._sDesc = value;
        }

        public string sIcon
        {
            get => this._sIcon;
            set => this._sIcon = value;
        }

        public int iStatus
        {
            get => this._iStatus;
            set => this._iStatus = value;
        }

        /// <summary>
        /// Fields are written in tag order 0 to 5, and the reader matches them by tag, so changing
        /// a number here without the same change in ReadFrom breaks the round trip.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lBusinessId, 0);
            _os.Write(this.lWelfareId, 1);
            _os.Write(this.sTitle, 2, true);
            _os.Write(this.sDesc, 3, true);
            _os.Write(this.sIcon, 4, true);
            _os.Write(this.iStatus, 5);
        }

        /// <summary>
        /// Every field is read as optional, with its current value passed in as the default, so a
        /// field missing from the stream keeps what the object held before.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lBusinessId = _is.Read(this.lBusinessId, 0, false);
            this.lWelfareId = _is.Read(this.lWelfareId, 1, false);
            this.sTitle = _is.Read(this.sTitle, 2, false);
            this.sDesc = _is.Read(this.sDesc, 3, false);
            this.sIcon = _is.Read(this.sIcon, 4, false);
            this.iStatus = _is.Read(this.iStatus, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.lBusinessId, nameof(lBusinessId));
            jceDisplayer.Display(this.lWelfareId, nameof(lWelfareId));
            jceDisplayer.Display(this.sTitle, nameof(sTitle));
            jceDisplayer.Display(this.sDesc, nameof(sDesc));
            jceDisplayer.Display(this.sIcon, nameof(sIcon));
            jceDisplayer.Display(this.iStatus, nameof(iStatus));
        }
    }
}
