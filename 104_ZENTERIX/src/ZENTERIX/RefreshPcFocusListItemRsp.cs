/*
 * Reply to the focus list refresh, holding PcRecItem entries at tag 0 and a byte context at tag 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RefreshPcFocusListItemRsp : JceStruct
    {
        public List<PcRecItem> vFocusItem { get; set; } = null;
        public List<byte> vContext { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vFocusItem, 0);
            _os.Write(vContext, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vFocusItem = _is.Read<List<PcRecItem>>(vFocusItem, 0, false);
            // Only tags 0 and 1 are read; no property here receives any other tag in the input.
            vContext = _is.Read<List<byte>>(vContext, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<PcRecItem>(vFocusItem, "vFocusItem");
            d.Display<byte>(vContext, "vContext");
        }
    }
}
