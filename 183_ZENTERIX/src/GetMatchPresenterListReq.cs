/*
 * Request carrying the caller's UserId at tag 0 and an lPid value at tag 1; WriteTo and ReadFrom
 * use the same order and tags, and Display prints both.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMatchPresenterListReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lPid
        {
            get => this._lPid; 
            set => this._lPid = value;
        }

        /// <summary>
        /// Defaults to 0 until it is set or read, and WriteTo sends that 0.
        /// </summary>
        private long _lPid;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(this.tId, "tId");
            d.Display(this.lPid, "lPid");
        }
    }
}
