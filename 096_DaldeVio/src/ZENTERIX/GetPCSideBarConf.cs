/*
 * Defines a request that carries only a UserId at tag 0 and a response that carries a list of
 * PCSideBarConf at tag 0. Each class writes itself to a Jce output stream, rebuilds itself from an
 * input stream using the same tag, and prints its field by name.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPCSideBarConfReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The current tId goes to the reader along with tag 0. The tag has to stay equal to
            // the one WriteTo uses, or the value will not round-trip.
            this.tId = _is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    public sealed class GetPCSideBarConfRsp : Wup.Jce.JceStruct
    {
        public List<PCSideBarConf> vSideBarConf { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vSideBarConf, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vSideBarConf = _is.Read<List<PCSideBarConf>>(this.vSideBarConf, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vSideBarConf, "vSideBarConf");
        }
    }
}
