/*
 * Response with a message string at tag 0 and a LiveBoxMixedTaskModule at tag 1, written, read and
 * displayed in that order.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveBoxMixedTaskModuleRsp : JceStruct
    {
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }
        /// <summary>
        /// Null until assigned or read, while sMessage starts empty.
        /// </summary>
        public LiveBoxMixedTaskModule tModule { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.tModule, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // The type argument tells the reader to build a LiveBoxMixedTaskModule from tag 1, and
            // the current value is passed as the default.
            this.tModule = _is.Read<LiveBoxMixedTaskModule>(this.tModule, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sMessage, "sMessage");
            _jceDisplayer.Display(this.tModule, "tModule");
        }
        private string _sMessage = "";
    }
}
