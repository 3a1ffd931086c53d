/*
 * Holds one ranking entry: an id, a nickname, an avatar, a score, a rank, an iLive int and a
 * nested PresenterChannelInfo, bound to Jce tags 0 to 6. WriteTo, ReadFrom and Display all walk
 * the fields in that tag order. FGPresenterPeriodTaskInfo keeps a list of these under its own tag
 * 12, so changing a tag here changes what that list carries.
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

    public sealed class FGNoCustomTaskRanKInfo : JceStruct
    {
        /// <summary>
        /// The nickname and avatar strings start empty, while tJumpChans has no initializer and
        /// stays null until it is assigned or read.
        /// </summary>
        private string _sNick = "";
        private string _sAvatar = "";
        private long _lPid;
        private long _lScore;
        private long _lRank;
        private int _iLive;

        public long lPid
        {
            get => this._lPid;
            set => this._lPid = value;
        }

        public string sNick
        {
            get => this._sNick;
            set => this._sNick = value;
        }

        public string sAvatar
        {
            get => this._sAvatar;
            set => this._sAvatar = value;
        }

        public long lScore
        {
            get => this._lScore;
            set => this._lScore = value;
        }

        public long lRank
        {
            get => this._lRank;
            set => this._lRank = value;
        }

        public int iLive
        {
            get => this._iLive;
            set => this._iLive = value;
        }

        public PresenterChannelInfo tJumpChans { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.sNick, 1, true);
            _os.Write(this.sAvatar, 2, true);
            _os.Write(this.lScore, 3);
            _os.Write(this.lRank, 4);
            _os.Write(this.iLive, 5);
            // The nested channel object is cast to JceStruct so that the structure overload of
            // Write is used, placing it under tag 6.
            _os.Write((JceStruct)this.tJumpChans, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatar = _is.Read(this.sAvatar, 2, false);
            this.lScore = _is.Read(this.lScore, 3, false);
            this.lRank = _is.Read(this.lRank, 4, false);
            this.iLive = _is.Read(this.iLive, 5, false);
            // The cast restores the concrete PresenterChannelInfo type, and when tag 6 is absent
            // the current reference, possibly null, is kept.
            this.tJumpChans = (PresenterChannelInfo)_is.Read<PresenterChannelInfo>(this.tJumpChans, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            // Labels here are string literals rather than nameof, so renaming a property does not
            // update the printed label.
            jceDisplayer.Display(this.lPid, "lPid");
            jceDisplayer.Display(this.sNick, "sNick");
            jceDisplayer.Display(this.sAvatar, "sAvatar");
            jceDisplayer.Display(this.lScore, "lScore");
            jceDisplayer.Display(this.lRank, "lRank");
            jceDisplayer.Display(this.iLive, "iLive");
            jceDisplayer.Display<PresenterChannelInfo>(this.tJumpChans, "tJumpChans");
        }
    }
}
