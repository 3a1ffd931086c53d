/*
 * Response holding a message string and a list of LiveBoxPageModule entries at tags 0 and 1,
 * written, read and printed in that order.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveBoxUserGrowthPageRsp : JceStruct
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
        /// Auto-property left null until it is assigned or filled from tag 1.
        /// </summary>
        public List<LiveBoxPageModule> vModule { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.vModule, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // Passes the existing list as the default, so if tag 1 is absent, vModule stays
            // whatever it was, which is null on a new object.
            this.vModule = _is.Read<List<LiveBoxPageModule>>(this.vModule, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sMessage, "sMessage");
            _jceDisplayer.Display(this.vModule, "vModule");
        }
        private string _sMessage = "";
    }
}
