/*
 * Defines the matching Jce response, which carries a message string, a byte-list payload and a
 * context string under tags 0, 1 and 2. WriteTo and ReadFrom use the same tag for each field, and
 * Display prints each field by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace GameRecommend
{
    public sealed class GetPCGameHallMasterListRsp : JceStruct
    {
        private string _sMessage = "";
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
        /// Has no initializer, so it stays null until it is assigned or filled by ReadFrom.
        /// </summary>
        public List<byte> vData { get; set; }
        private string _sContext = "";
        public string sContext
        {
            get
            {
                return this._sContext;
            }
            set
            {
                this._sContext = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.vData, 1);
            _os.Write(this.sContext, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // Each read passes the current property value along with its tag, and the cast gives
            // back the result typed as List<byte>.
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 1, false);
            this.sContext = _is.Read(this.sContext, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display<byte>(this.vData, "vData");
            _ds.Display(this.sContext, "sContext");
        }
    }
}
