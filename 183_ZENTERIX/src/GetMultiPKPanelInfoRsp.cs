/*
 * Response wrapping one MultiPKPanelInfo struct at tag 0, which WriteTo writes as a nested struct
 * and ReadFrom reads back.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMultiPKPanelInfoRsp : JceStruct
    {
        public MultiPKPanelInfo tInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The value passed in is returned when tag 0 is absent, so the property keeps its
            // prior value.
            this.tInfo = (MultiPKPanelInfo)_is.Read<MultiPKPanelInfo>(this.tInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<MultiPKPanelInfo>(this.tInfo, "tInfo");
        }
    }
}
