/*
 * Describes a task group with a nested FGTaskDescInfo at tag 0, an int iSubId at tag 1 and two
 * strings at tags 2 and 3. Both FGPeriodTaskGroupInfo and FGPresenterTaskInfoGroup embed one of
 * these, so a change to its tags affects both of them.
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

    public sealed class FGTaskGroupDescInfo : JceStruct
    {
        private string _sFirtDesc = "";
        private string _sSecondDesc = "";
        private int _iSubId;

        /// <summary>
        /// tGroupDesc has no initializer and starts null, while the two strings start empty.
        /// </summary>
        public FGTaskDescInfo tGroupDesc { get; set; }

        public int iSubId
        {
            get => this._iSubId;
            set => this._iSubId = value;
        }

        public string sFirtDesc
        {
            get => this._sFirtDesc;
            set => this._sFirtDesc = value;
        }

        public string sSecondDesc
        {
            get => this._sSecondDesc;
            set => this._sSecondDesc = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The nested description is written first, as a structure under tag 0, before the
            // scalar fields.
            _os.Write((JceStruct)this.tGroupDesc, 0);
            _os.Write(this.iSubId, 1);
            _os.Write(this.sFirtDesc, 2, true);
            _os.Write(this.sSecondDesc, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The cast restores the concrete FGTaskDescInfo type, and when tag 0 is absent the
            // current reference, possibly null, is kept.
            this.tGroupDesc = (FGTaskDescInfo)_is.Read<FGTaskDescInfo>(this.tGroupDesc, 0, false);
            this.iSubId = _is.Read(this.iSubId, 1, false);
            this.sFirtDesc = _is.Read(this.sFirtDesc, 2, false);
            this.sSecondDesc = _is.Read(this.sSecondDesc, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display<FGTaskDescInfo>(this.tGroupDesc, nameof(tGroupDesc));
            jceDisplayer.Display(this.iSubId, nameof(iSubId));
            jceDisplayer.Display(this.sFirtDesc, nameof(sFirtDesc));
            jceDisplayer.Display(this.sSecondDesc, nameof(sSecondDesc));
        }
    }
}
