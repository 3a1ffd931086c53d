/*
 * Request struct pairing a UserId at tag 0 with a long lPid at tag 1 for the Jce stream.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetLiveViewLimitInfoReq : JceStruct
    {
        private long _lPid = 0;

        /// <summary>
        /// Null until assigned; lPid defaults to zero and uses the 64-bit overloads.
        /// </summary>
        public UserId tId { get; set; }
        public long lPid { get => _lPid; set => _lPid = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display<UserId>(this.tId, "tId");
            _ceDisplayer.Display(this.lPid, "lPid");
        }
    }
}
