/*
 * Packs a user id (tId), a uid and an int operation code as JCE tags 0, 1 and 2, with a Display
 * dump by field name.
 */
namespace ZENTERIX
{
    public sealed class ModRelationReq : Wup.Jce.JceStruct
    {
        private long _lUid;
        private int _iOp;

        public UserId tId { get; set; }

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

        /// <summary>
        /// iOp is a plain int; no value is checked or mapped here, so any number the caller sets is
        /// written as it is at tag 2.
        /// </summary>
        public int iOp
        {
          get
          {
            return this._iOp;
          }
          set
          {
            this._iOp = value;
          }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write((Wup.Jce.JceStruct)this.tId, 0);
          _os.Write(this.lUid, 1);
          _os.Write(this.iOp, 2);
        }

        /// <summary>
        /// Absent tags leave the earlier values, so missing input on a new instance gives tId null
        /// and lUid and iOp 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
          this.lUid = _is.Read(this.lUid, 1, false);
          this.iOp = _is.Read(this.iOp, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display<UserId>(this.tId, "tId");
          b.Display(this.lUid, "lUid");
          b.Display(this.iOp, "iOp");
        }

        public ModRelationReq()
        {
        }
    }
}
