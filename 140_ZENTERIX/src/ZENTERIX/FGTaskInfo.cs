/*
 * Holds one task as carried in FGDayInfo.vDayTaskList: an id, a description, a goal and progress,
 * a level, a rank and an icon URL, on Jce tags 0 to 6. It has no nested structures, so WriteTo,
 * ReadFrom and Display are flat runs of scalar and string fields in tag order.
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

    public sealed class FGTaskInfo : JceStruct
    {
        private string _sDesc = "";
        private string _sIconUrl = "";
        private int _iTaskId;
        /// <summary>
        /// As in FGPresenterPeriodTaskInfo, goal and progress are separate longs with no relation
        /// enforced between them, so progress may exceed the goal or be negative.
        /// </summary>
        private long _lGoal;
        private long _lProgress;
        private int _iTaskLevel;
        private int _iRank;

        public int iTaskId
        {
            get => this._iTaskId;
            set => this._iTaskId = value;
        }

        public string sDesc
        {
            get => this._sDesc;
            set => this._sDesc = value;
        }

        public long lGoal
        {
            get => this._lGoal;
            set => this._lGoal = value;
        }

        public long lProgress
        {
            get => this._lProgress;
            set => this._lProgress = value;
        }

        public int iTaskLevel
        {
            get => this._iTaskLevel;
            set => this._iTaskLevel = value;
        }

        public int iRank
        {
            get => this._iRank;
            set => this._iRank = value;
        }

        public string sIconUrl
        {
            get => this._sIconUrl;
            set => this._sIconUrl = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Write order is tag order, which differs from the declaration order: sIconUrl is
            // declared second but written last, under tag 6.
            _os.Write(this.iTaskId, 0);
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.lGoal, 2);
            _os.Write(this.lProgress, 3);
            _os.Write(this.iTaskLevel, 4);
            _os.Write(this.iRank, 5);
            _os.Write(this.sIconUrl, 6, true);
        }

        /// <summary>
        /// Each read is optional and falls back to the current value, so a stream holding only tags
        /// 0 and 1 updates iTaskId and sDesc and leaves the other fields untouched.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iTaskId = _is.Read(this.iTaskId, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.lGoal = _is.Read(this.lGoal, 2, false);
            this.lProgress = _is.Read(this.lProgress, 3, false);
            this.iTaskLevel = _is.Read(this.iTaskLevel, 4, false);
            this.iRank = _is.Read(this.iRank, 5, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iTaskId, nameof(iTaskId));
            jceDisplayer.Display(this.sDesc, nameof(sDesc));
            jceDisplayer.Display(this.lGoal, nameof(lGoal));
            jceDisplayer.Display(this.lProgress, nameof(lProgress));
            jceDisplayer.Display(this.iTaskLevel, nameof(iTaskLevel));
            jceDisplayer.Display(this.iRank, nameof(iRank));
            jceDisplayer.Display(this.sIconUrl, nameof(sIconUrl));
        }
    }
}
