/*
 * Bundles a user id with a list of MarkReadItem entries and encodes both as JCE fields: the user
 * at tag 0 and the list at tag 1.
 */
namespace ZENTERIX
{
    public sealed class MarkReadBatchReq : Wup.Jce.JceStruct
    {
        public UserId tUserId { get; set; }

        /// <summary>
        /// vItem starts null. Each entry is a MarkReadItem encoded by its own WriteTo, and ReadFrom
        /// replaces the whole list from tag 1.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.MarkReadItem> vItem { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write((Wup.Jce.JceStruct)this.tUserId, 0);
          _os.Write((object)this.vItem, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
          this.vItem = (System.Collections.Generic.List<ZENTERIX.MarkReadItem>)_is.Read<System.Collections.Generic.List<ZENTERIX.MarkReadItem>>(this.vItem, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display<UserId>(this.tUserId, "tUserId");
          b.Display<ZENTERIX.MarkReadItem>(this.vItem, "vItem");
        }

        public MarkReadBatchReq()
        {
        }
    }
}
