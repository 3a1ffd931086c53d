/*
 * Models one task inside a period group with thirteen fields on Jce tags 0 to 12: an id and type,
 * a title, a list of FGTaskDescInfo lines, button text and jump URL, goal and progress counters, a
 * state, an icon URL, a show type, a context map and a list of FGNoCustomTaskRanKInfo entries.
 * WriteTo and ReadFrom must list the same tags. A new field belongs at the next free tag, 13, so
 * that the existing tags keep their meaning. FGPeriodTaskGroupInfo holds these in its vTaskInfo
 * list.
 */
namespace ZENTERIX
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class FGPresenterPeriodTaskInfo : JceStruct
    {
        /// <summary>
        /// All five strings start as empty strings, while the two lists and the map have no
        /// initializer and are null until they are set.
        /// </summary>
        private string _sTitle = "";
        private string _sButtonText = "";
        private string _sButtonJumpUrl = "";
        private int _iTaskId;
        private int _iTaskType;
        /// <summary>
        /// lGoal and lProgress are independent longs, and nothing here clamps progress to the goal,
        /// so progress 12 against goal 10 is stored and sent as is.
        /// </summary>
        private long _lGoal;
        private long _lProgress;
        private int _iState;
        private string _sIconUrl = "";
        private int _iTaskShowType;

        public int iTaskId
        {
            get => this._iTaskId;
            set => this._iTaskId = value;
        }

        public int iTaskType
        {
            get => this._iTaskType;
            set => this._iTaskType = value;
        }

        public string sTitle
        {
            get => this._sTitle;
            set => this._sTitle = value;
        }

        public List<FGTaskDescInfo> vDescInfo { get; set; }

        public string sButtonText
        {
            get => this._sButtonText;
            set => this._sButtonText = value;
        }

        public string sButtonJumpUrl
        {
            get => this._sButtonJumpUrl;
            set => this._sButtonJumpUrl = value;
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

        public int iState
        {
            get => this._iState;
            set => this._iState = value;
        }

        public string sIconUrl
        {
            get => this._sIconUrl;
            set => this._sIconUrl = value;
        }

        public int iTaskShowType
        {
            get => this._iTaskShowType;
            set => this._iTaskShowType = value;
        }

        public Dictionary<string, string> mpContext { get; set; }

        public List<FGNoCustomTaskRanKInfo> vRankList { get; set; }

        /// <summary>
        /// Tags run from 0 to 12 without gaps and are written in that order, which is not the field
        /// declaration order above: the two ints go first, ahead of the title.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTaskId, 0);
            _os.Write(this.iTaskType, 1);
            _os.Write(this.sTitle, 2, true);
            // The description list and the rank list go through the object overload of Write,
            // while the map goes through the IDictionary overload.
            _os.Write((object)this.vDescInfo, 3);
            _os.Write(this.sButtonText, 4, true);
            _os.Write(this.sButtonJumpUrl, 5, true);
            _os.Write(this.lGoal, 6);
            _os.Write(this.lProgress, 7);
            _os.Write(this.iState, 8);
            _os.Write(this.sIconUrl, 9, true);
            _os.Write(this.iTaskShowType, 10);
            _os.Write((IDictionary)this.mpContext, 11);
            _os.Write((object)this.vRankList, 12);
        }

        /// <summary>
        /// Each read passes the current value as its fallback, so a stream that lacks, say, tag 12
        /// leaves vRankList as it was, which is null on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iTaskId = _is.Read(this.iTaskId, 0, false);
            this.iTaskType = _is.Read(this.iTaskType, 1, false);
            this.sTitle = _is.Read(this.sTitle, 2, false);
            this.vDescInfo = (List<FGTaskDescInfo>)_is.Read<List<FGTaskDescInfo>>(this.vDescInfo, 3, false);
            this.sButtonText = _is.Read(this.sButtonText, 4, false);
            this.sButtonJumpUrl = _is.Read(this.sButtonJumpUrl, 5, false);
            this.lGoal = _is.Read(this.lGoal, 6, false);
            this.lProgress = _is.Read(this.lProgress, 7, false);
            this.iState = _is.Read(this.iState, 8, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 9, false);
            this.iTaskShowType = _is.Read(this.iTaskShowType, 10, false);
            this.mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpContext, 11, false);
            this.vRankList = (List<FGNoCustomTaskRanKInfo>)_is.Read<List<FGNoCustomTaskRanKInfo>>(this.vRankList, 12, false);
        }

        /// <summary>
        /// Display walks the fields in tag order, so its output can be compared line by line with
        /// the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iTaskId, nameof(iTaskId));
            jceDisplayer.Display(this.iTaskType, nameof(iTaskType));
            jceDisplayer.Display(this.sTitle, nameof(sTitle));
            jceDisplayer.Display<FGTaskDescInfo>(this.vDescInfo, nameof(vDescInfo));
            jceDisplayer.Display(this.sButtonText, nameof(sButtonText));
            jceDisplayer.Display(this.sButtonJumpUrl, nameof(sButtonJumpUrl));
            jceDisplayer.Display(this.lGoal, nameof(lGoal));
            jceDisplayer.Display(this.lProgress, nameof(lProgress));
            jceDisplayer.Display(this.iState, nameof(iState));
            jceDisplayer.Display(this.sIconUrl, nameof(sIconUrl));
            jceDisplayer.Display(this.iTaskShowType, nameof(iTaskShowType));
            jceDisplayer.Display<string, string>(this.mpContext, nameof(mpContext));
            jceDisplayer.Display<FGNoCustomTaskRanKInfo>(this.vRankList, nameof(vRankList));
        }
    }
}
