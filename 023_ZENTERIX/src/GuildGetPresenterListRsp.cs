/*
 * Holds a list of guildGetPrersenterInfo entries at tag 0. WriteTo and ReadFrom move the whole
 * list under that one tag, and Display prints each element.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class guildGetPresenterListRsp : JceStruct
    {
        /// <summary>
        /// Has no initializer, so the list is null until it is assigned or read. Each element
        /// carries its own thirteen tagged fields.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.guildGetPrersenterInfo> vguildGetPrersenterInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vguildGetPrersenterInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vguildGetPrersenterInfo = (System.Collections.Generic.List<ZENTERIX.guildGetPrersenterInfo>) _is.Read<System.Collections.Generic.List<ZENTERIX.guildGetPrersenterInfo>>(vguildGetPrersenterInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.guildGetPrersenterInfo>(vguildGetPrersenterInfo, "vguildGetPrersenterInfo");
        }
    }
}
