/*
 * Describes one task group for one period: a name, a period number, begin and end timestamps, a
 * list of FGPresenterPeriodTaskInfo tasks, a group id, a string-to-string context map and an
 * FGTaskGroupDescInfo description, on Jce tags 0 to 7. The nested types are JceStruct classes of
 * their own, so a group carries its tasks, their description lines and rank lists as one nested
 * tree. Display prints that tree field by field in tag order.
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

    public sealed class FGPeriodTaskGroupInfo : JceStruct
    {
        private string _sGroupName = "";
        private long _lPeriodNo;
        /// <summary>
        /// Begin and end are plain longs; the code sets no unit for them and does not check that
        /// begin comes before end.
        /// </summary>
        private long _lPeriodBeginTS;
        private long _lPeriodEndTS;
        private int _iGroupId;

        public string sGroupName
        {
            get => this._sGroupName;
            set => this._sGroupName = value;
        }

        public long lPeriodNo
        {
            get => this._lPeriodNo;
            set => this._lPeriodNo = value;
        }

        public long lPeriodBeginTS
        {
            get => this._lPeriodBeginTS;
            set => this._lPeriodBeginTS = value;
        }

        public long lPeriodEndTS
        {
            get => this._lPeriodEndTS;
            set => this._lPeriodEndTS = value;
        }

        /// <summary>
        /// vTaskInfo, mpContext and tGroupDesc have no initializer, so they are null on a new
        /// object until they are set or read.
        /// </summary>
        public List<FGPresenterPeriodTaskInfo> vTaskInfo { get; set; }

        public int iGroupId
        {
            get => this._iGroupId;
            set => this._iGroupId = value;
        }

        public Dictionary<string, string> mpContext { get; set; }

        public FGTaskGroupDescInfo tGroupDesc { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGroupName, 0, true);
            _os.Write(this.lPeriodNo, 1);
            _os.Write(this.lPeriodBeginTS, 2);
            _os.Write(this.lPeriodEndTS, 3);
            _os.Write((object)this.vTaskInfo, 4);
            _os.Write(this.iGroupId, 5);
            // The map is cast to IDictionary so that the dictionary overload of Write is chosen,
            // rather than the general object overload used for the list just above.
            _os.Write((IDictionary)this.mpContext, 6);
            _os.Write((JceStruct)this.tGroupDesc, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGroupName = _is.Read(this.sGroupName, 0, false);
            this.lPeriodNo = _is.Read(this.lPeriodNo, 1, false);
            this.lPeriodBeginTS = _is.Read(this.lPeriodBeginTS, 2, false);
            this.lPeriodEndTS = _is.Read(this.lPeriodEndTS, 3, false);
            this.vTaskInfo = (List<FGPresenterPeriodTaskInfo>)_is.Read<List<FGPresenterPeriodTaskInfo>>(this.vTaskInfo, 4, false);
            this.iGroupId = _is.Read(this.iGroupId, 5, false);
            // Like the list, the map read falls back to the current value, which on a new object
            // is null.
            this.mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpContext, 6, false);
            this.tGroupDesc = (FGTaskGroupDescInfo)_is.Read<FGTaskGroupDescInfo>(this.tGroupDesc, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            // sGroupName is labelled with a literal while the other fields use nameof; the printed
            // text is the same either way.
            jceDisplayer.Display(this.sGroupName, "sGroupName");
            jceDisplayer.Display(this.lPeriodNo, nameof(lPeriodNo));
            jceDisplayer.Display(this.lPeriodBeginTS, nameof(lPeriodBeginTS));
            jceDisplayer.Display(this.lPeriodEndTS, nameof(lPeriodEndTS));
            jceDisplayer.Display<FGPresenterPeriodTaskInfo>(this.vTaskInfo, nameof(vTaskInfo));
            jceDisplayer.Display(this.iGroupId, nameof(iGroupId));
            jceDisplayer.Display<string, string>(this.mpContext, nameof(mpContext));
            jceDisplayer.Display<FGTaskGroupDescInfo>(this.tGroupDesc, nameof(tGroupDesc));
        }
    }
}
