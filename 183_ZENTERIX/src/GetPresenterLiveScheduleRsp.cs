/*
 * Response with a message string at tag 0 and a list of LiveScheduleSetting at tag 1, written,
 * read and displayed in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetPresenterLiveScheduleRsp : JceStruct
    {
        public string sMessage
        {
            get => this._sMessage; 
            set => this._sMessage = value;
        }

        public List<LiveScheduleSetting> vSchedule { get; set; }

        /// <summary>
        /// Starts empty so a fresh instance has a string for tag 0.
        /// </summary>
        private string _sMessage = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write((object)this.vSchedule, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // The current list is passed as the fallback, so if tag 1 is absent vSchedule keeps
            // it.
            this.vSchedule = (List<LiveScheduleSetting>)_is.Read<List<LiveScheduleSetting>>(this.vSchedule, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.sMessage, "sMessage");
            d.Display<LiveScheduleSetting>(this.vSchedule, "vSchedule");
        }
    }
}
