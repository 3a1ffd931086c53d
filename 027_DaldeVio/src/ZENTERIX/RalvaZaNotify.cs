/*
 * Holds a notification, an integer type plus a text, and writes, reads and displays it in the Jce
 * tagged format under tags 0 and 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RalvaZaNotify : JceStruct
    {
        /// <summary>
        /// Starts empty, not null, so an unset message still writes a string at tag 1.
        /// </summary>
        private string _sMsg = "";
        public int eNotifyType
        {
            get;
            set;
        }
        public string sMsg
        {
            get
            {
                return this._sMsg;
            }
            set
            {
                this._sMsg = value;
            }
        }
        /// <summary>
        /// These tags must match ReadFrom, or values land in the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(eNotifyType, 0);
            _os.Write(sMsg, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Fields are read as optional, so a missing tag leaves the current value unchanged.
            eNotifyType = _is.Read(eNotifyType, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(eNotifyType, "eNotifyType");
            _ds.Display(sMsg, "sMsg");
        }
    }
}
