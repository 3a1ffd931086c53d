/*
 * Defines a request that carries only a UserId at tag 0 and a response that carries a list of
 * PcSubscribeItem at tag 0. Each class writes, reads and displays its single field.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcHomePageSubscribeModuleV8Req : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    public sealed class GetPcHomePageSubscribeModuleV8Rsp : Wup.Jce.JceStruct
    {
        public List<PcSubscribeItem> vItem { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vItem, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Read uses tag 0 to match WriteTo. vItem has no initializer, so it is null on a new
            // response until something assigns it.
            this.vItem = _is.Read<List<PcSubscribeItem>>(this.vItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vItem, "vItem");
        }
    }
}
