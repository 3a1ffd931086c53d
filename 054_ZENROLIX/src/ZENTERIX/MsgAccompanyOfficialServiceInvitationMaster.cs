/*
 * Holds one master's uid, avatar string and nickname, and maps them to JCE tags 0, 1 and 2. It is
 * the element type of the vMaster list in MsgAccompanyOfficialServiceInvitation.
 */
namespace ZENTERIX
{
    public sealed class MsgAccompanyOfficialServiceInvitationMaster : Wup.Jce.JceStruct
    {
        private long _lUid;
        private string _sAvatar = "";
        private string _sNickName = "";

        public long lUid
        {
          get
          {
            return this._lUid;
          }
          set
          {
            this._lUid = value;
          }
        }

        public string sAvatar
        {
          get
          {
            return this._sAvatar;
          }
          set
          {
            this._sAvatar = value;
          }
        }

        public string sNickName
        {
          get
          {
            return this._sNickName;
          }
          set
          {
            this._sNickName = value;
          }
        }

        /// <summary>
        /// Tags restart at 0 inside this struct, so they do not clash with the enclosing
        /// invitation's tags when the list at tag 9 is encoded.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.lUid, 0);
          _os.Write(this.sAvatar, 1, false);
          _os.Write(this.sNickName, 2, false);
        }

        /// <summary>
        /// Absent tags keep the current values: lUid stays 0 and the two strings stay "" on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.lUid = _is.Read(this.lUid, 0, false);
          this.sAvatar = _is.Read(this.sAvatar, 1, false);
          this.sNickName = _is.Read(this.sNickName, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.lUid, "lUid");
          b.Display(this.sAvatar, "sAvatar");
          b.Display(this.sNickName, "sNickName");
        }

        public MsgAccompanyOfficialServiceInvitationMaster()
        {
        }
    }
}
