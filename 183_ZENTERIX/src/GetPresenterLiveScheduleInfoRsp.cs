/*
 * Response made of three strings at tags 0 to 2 (a message, a schedule and a description) and a
 * long modify time at tag 3. WriteTo emits them in tag order, ReadFrom reads each tag back with
 * the current value as fallback, and Display prints them in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetPresenterLiveScheduleInfoRsp : JceStruct
    {
        public string sMessage
        {
            get => this._sMessage; 
            set => this._sMessage = value;
        }

        public string sSchedule
        {
            get => this._sSchedule; 
            set => this._sSchedule = value;
        }

        public string sDescription
        {
            get => this._sDescription; 
            set => this._sDescription = value;
        }

        public long lModifyTime
        {
            get => this._lModifyTime; 
            set => this._lModifyTime = value;
        }

        /// <summary>
        /// The three strings start empty rather than null, so a new instance has a value to write
        /// for each of tags 0 to 2.
        /// </summary>
        private string _sMessage = "";

        private string _sSchedule = "";

        private string _sDescription = "";

        /// <summary>
        /// Defaults to 0 when it is unset or absent from the stream.
        /// </summary>
        private long _lModifyTime;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.sSchedule, 1, true);
            _os.Write(this.sDescription, 2, true);
            _os.Write(this.lModifyTime, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.sSchedule = _is.Read(this.sSchedule, 1, false);
            this.sDescription = _is.Read(this.sDescription, 2, false);
            this.lModifyTime = _is.Read(this.lModifyTime, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.sMessage, "sMessage");
            d.Display(this.sSchedule, "sSchedule");
            d.Display(this.sDescription, "sDescription");
            d.Display(this.lModifyTime, "lModifyTime");
        }
    }
}
