/*
 * Reply to the collection refresh: a list of PcCollectionSlotAdPlaylet entries at tag 0 and a byte
 * context at tag 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RefreshCollectionModuleRsp : JceStruct
    {
        public List<PcCollectionSlotAdPlaylet> vCollectionList { get; set; } = null;
        public List<byte> vContext { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            // Casting to object selects the general Write(object, int) overload for this typed
            // list.
            _os.Write((object)vCollectionList, 0);
            _os.Write(vContext, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vCollectionList = _is.Read<List<PcCollectionSlotAdPlaylet>>(vCollectionList, 0, false);
            // If tag 1 is missing, vContext keeps its current value, which is null on a fresh
            // instance.
            vContext = _is.Read<List<byte>>(vContext, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<PcCollectionSlotAdPlaylet>(vCollectionList, "vCollectionList");
            d.Display<byte>(vContext, "vContext");
        }
    }
}
