/*
 * Holds three strings, sDescUrl, sDesc and sDescColor, on Jce tags 0 to 2.
 * FGPresenterPeriodTaskInfo keeps a list of these, and FGTaskGroupDescInfo embeds one at its tag
 * 0, so both depend on this layout.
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

    public sealed class FGTaskDescInfo : JceStruct
    {
        private string _sDescUrl = "";
        private string _sDesc = "";
        private string _sDescColor = "";

        public string sDescUrl
        {
            get => this._sDescUrl;
            set => this._sDescUrl = value;
        }

        public string sDesc
        {
            get => this._sDesc;
            set => this._sDesc = value;
        }

        public string sDescColor
        {
            get => this._sDescColor;
            set => this._sDescColor = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sDescUrl, 0, true);
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.sDescColor, 2, true);
        }

        /// <summary>
        /// Every tag is optional, so a stream that has none of the three leaves each string at its
        /// prior value, which is empty on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sDescUrl = _is.Read(this.sDescUrl, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.sDescColor = _is.Read(this.sDescColor, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sDescUrl, nameof(sDescUrl));
            jceDisplayer.Display(this.sDesc, nameof(sDesc));
            jceDisplayer.Display(this.sDescColor, nameof(sDescColor));
        }
    }
}
