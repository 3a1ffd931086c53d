using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Feed card container. iCardType is on tag 0 and the card lists sit on sparse tags 2, 6, 8 and
    /// 11. The gaps are part of the wire layout and must not be filled by renumbering.
    /// </summary>
    public sealed class MCard : JceStruct
    {
        private int _iCardType = 0;

        public int iCardType
        {

            get
            {
                return _iCardType;
            }
            set
            {
                _iCardType = value;
            }
        }

        /// <summary>
        /// All four lists start null. After ReadFrom, a list whose tag was not sent is still null,
        /// so each one needs its own null check.
        /// </summary>
        public System.Collections.Generic.List<MomentInfo> vMomentCard { get; set; }

        public System.Collections.Generic.List<LiveListAdInfo> vAdCard { get; set; }

        public System.Collections.Generic.List<MixCard> vMixCard { get; set; }

        public System.Collections.Generic.List<EmulatorCard> vEmulator { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCardType, 0);
            _os.Write((object)this.vMomentCard, 2);
            _os.Write((object)this.vAdCard, 6);
            _os.Write((object)this.vMixCard, 8);
            _os.Write((object)this.vEmulator, 11);
        }

        /// <summary>
        /// Each element is read through its own record type's ReadFrom.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCardType = _is.Read(this.iCardType, 0, false);
            this.vMomentCard = (System.Collections.Generic.List<MomentInfo>)_is.Read<System.Collections.Generic.List<MomentInfo>>(this.vMomentCard, 2, false);
            this.vAdCard = (System.Collections.Generic.List<LiveListAdInfo>)_is.Read<System.Collections.Generic.List<LiveListAdInfo>>(this.vAdCard, 6, false);
            this.vMixCard = (System.Collections.Generic.List<MixCard>)_is.Read<System.Collections.Generic.List<MixCard>>(this.vMixCard, 8, false);
            this.vEmulator = (System.Collections.Generic.List<EmulatorCard>)_is.Read<System.Collections.Generic.List<EmulatorCard>>(this.vEmulator, 11, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iCardType, "iCardType");
            _jd.Display<MomentInfo>(this.vMomentCard, "vMomentCard");
            _jd.Display<LiveListAdInfo>(this.vAdCard, "vAdCard");
            _jd.Display<MixCard>(this.vMixCard, "vMixCard");
            _jd.Display<EmulatorCard>(this.vEmulator, "vEmulator");
        }

        public MCard()
        {
        }
    }
}
