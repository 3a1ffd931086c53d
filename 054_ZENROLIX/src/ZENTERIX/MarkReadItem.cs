/*
 * Pairs an id with a latest message id as a two-field JCE struct, the element type that
 * MarkReadBatchReq holds in its list.
 */
namespace ZENTERIX
{
    public sealed class MarkReadItem : Wup.Jce.JceStruct
    {
        private long _lId;
        private long _lLatestMsgId;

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

        /// <summary>
        /// Tags start again at 0 because they are scoped to this struct. Inside the batch list,
        /// each item is encoded with tag 0 for lId and tag 1 for lLatestMsgId.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.lId, 0);
          _os.Write(this.lLatestMsgId, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.lId = _is.Read(this.lId, 0, false);
          this.lLatestMsgId = _is.Read(this.lLatestMsgId, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.lId, "lId");
          b.Display(this.lLatestMsgId, "lLatestMsgId");
        }

        public MarkReadItem()
        {
        }
    }
}
