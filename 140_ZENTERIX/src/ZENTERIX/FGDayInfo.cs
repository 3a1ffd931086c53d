/*
 * Carries a day level plus two lists, integer awards and FGTaskInfo tasks, written under Jce tags
 * 0 to 2 and read back into the same properties.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class FGDayInfo : JceStruct
    {
        private int _iDayLevel;

        public int iDayLevel
        {
            get => this._iDayLevel;
            set => this._iDayLevel = value;
        }

        /// <summary>
        /// Unlike the int field, the two list properties have no initializer and stay null until
        /// they are set or filled by ReadFrom.
        /// </summary>
        public List<int> vDayAward { get; set; }

        public List<FGTaskInfo> vDayTaskList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDayLevel, 0);
            // The lists are cast to object so the general object overload of Write is used; the
            // task list holds FGTaskInfo structures, whose own tags define their layout.
            _os.Write((object)this.vDayAward, 1);
            _os.Write((object)this.vDayTaskList, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iDayLevel = _is.Read(this.iDayLevel, 0, false);
            // The result of the generic Read is cast back to List<int>, and the current list,
            // possibly null, is passed in as the fallback.
            this.vDayAward = (List<int>)_is.Read<List<int>>(this.vDayAward, 1, false);
            this.vDayTaskList = (List<FGTaskInfo>)_is.Read<List<FGTaskInfo>>(this.vDayTaskList, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iDayLevel, nameof(iDayLevel));
            jceDisplayer.Display<int>(this.vDayAward, nameof(vDayAward));
            jceDisplayer.Display<FGTaskInfo>(this.vDayTaskList, nameof(vDayTaskList));
        }
    }
}
