/*
 * Pairs an effect id with its style settings, with the id at Jce tag 0 and a nested
 * EffectsMessengerStyleInfo at tag 1. It is the tRoomDefaultStyle part of
 * EffectsConfChangeNoticeMsg.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerSimpleStyleItem : JceStruct
    {
        private long _lEffectsId;

        public EffectsMessengerSimpleStyleItem()
        {
        }

        public long lEffectsId
        {
            get => _lEffectsId;
            set => _lEffectsId = value;
        }

        /// <summary>
        /// Null on a new instance until it is assigned or read, and written as the nested struct at
        /// tag 1.
        /// </summary>
        public EffectsMessengerStyleInfo tStyleInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lEffectsId, 0);
            _os.Write(tStyleInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lEffectsId = _is.Read(lEffectsId, 0, false);
            tStyleInfo = (EffectsMessengerStyleInfo)_is.Read(tStyleInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(lEffectsId, "lEffectsId");
            d.Display(tStyleInfo, "tStyleInfo");
        }
    }
}
