/*
 * Pairs a nested UserId at tag 0 with a long lPid at tag 1, for transfer in Jce form.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class FansSignReq : JceStruct
    {
        private long _lPid;

        /// <summary>
        /// tId has no initializer and is null until it is set or read, and WriteTo passes it on as
        /// is.
        /// </summary>
        public UserId tId { get; set; }

        public long lPid
        {
            get => this._lPid;
            set => this._lPid = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The cast restores the concrete UserId type after the generic read, and an absent tag
            // 0 keeps the current reference.
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display<UserId>(this.tId, nameof(tId));
            jceDisplayer.Display(this.lPid, nameof(lPid));
        }
    }
}
