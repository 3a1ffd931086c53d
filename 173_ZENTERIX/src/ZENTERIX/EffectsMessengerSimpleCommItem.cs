/*
 * Pairs an effect id with its comm settings, serialized with Jce as the id at tag 0 and a nested
 * EffectsMessengerCommInfo at tag 1. It is the tRoomDefaultComm part of
 * EffectsConfChangeNoticeMsg.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerSimpleCommItem : JceStruct
    {
        private long _lEffectsId;

        public EffectsMessengerSimpleCommItem()
        {
        }
        public long lEffectsId
        {
            get => _lEffectsId;
            set => _lEffectsId = value;
        }

        /// <summary>
        /// Null on a new instance until it is assigned or read; ReadFrom casts the nested read back
        /// to EffectsMessengerCommInfo.
        /// </summary>
        public EffectsMessengerCommInfo tCommInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lEffectsId, 0);
            _os.Write(tCommInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lEffectsId = _is.Read(lEffectsId, 0, false);
            tCommInfo = (EffectsMessengerCommInfo)_is.Read(tCommInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(lEffectsId, "lEffectsId");
            d.Display(tCommInfo, "tCommInfo");
        }
    }
}
