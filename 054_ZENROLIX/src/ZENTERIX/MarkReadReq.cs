/*
 * Holds a single user id, an id and a latest message id, and serializes them as JCE tags 0, 1 and
 * 2. It carries the same two longs as one MarkReadItem, plus the user, with no list.
 */
namespace ZENTERIX
{
    public sealed class MarkReadReq : Wup.Jce.JceStruct
    {
        private long _lId;
        private long _lLatestMsgId;

        public UserId tUserId { get; set; }

        public long lId
        {
          get
          {
            return this._lId;
          }
          set
          {
            this._lId = value;
          }
        }

        public long lLatestMsgId
        {
          get
          {
            return this._lLatestMsgId;
          }
          set
          {
            this._lLatestMsgId = value;
          }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write((Wup.Jce.JceStruct)this.tUserId, 0);
          _os.Write(this.lId, 1);
          _os.Write(this.lLatestMsgId, 2);
        }

        /// <summary>
        /// Fields absent from the stream keep their current values, so on a new instance lId and
        /// lLatestMsgId stay 0 and tUserId stays null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
          this.lId = _is.Read(this.lId, 1, false);
          this.lLatestMsgId = _is.Read(this.lLatestMsgId, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display<UserId>(this.tUserId, "tUserId");
          b.Display(this.lId, "lId");
          b.Display(this.lLatestMsgId, "lLatestMsgId");
        }

        public MarkReadReq()
        {
        }
    }
}
