/*
 * Card record pairing a card type code with a list of moment entries, encoded under Jce tags 0 and
 * 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MCard : JceStruct
    {
        private int _iCardType = 0;
        public int iCardType
        {
            get { return _iCardType; }
            set { _iCardType = value; }
        }

        public List<MomentInfo> vMomentCard { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCardType, 0);
            // The list is written at tag 2, not 1. ReadFrom reads the same tag, so tag 1 stays
            // unused in this layout.
            _os.Write(vMomentCard, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iCardType = _is.Read(this.iCardType, 0, false);
            vMomentCard = (List<MomentInfo>)_is.Read(this.vMomentCard, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iCardType, "iCardType");
            _ds.Display(this.vMomentCard, "vMomentCard");
        }
    }
}
