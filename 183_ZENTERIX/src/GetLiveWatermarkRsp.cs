/*
 * Response holding a single list of LiveWatermark entries at tag 0, written by WriteTo, read back
 * by ReadFrom and printed by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetLiveWatermarkRsp : JceStruct
    {
        public List<LiveWatermark> vWatermark { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Casting to object selects the object overload of Write for the list.
            _os.Write((object)this.vWatermark, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vWatermark = (List<LiveWatermark>)_is.Read<List<LiveWatermark>>(this.vWatermark, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<LiveWatermark>(this.vWatermark, "vWatermark");
        }
    }
}
