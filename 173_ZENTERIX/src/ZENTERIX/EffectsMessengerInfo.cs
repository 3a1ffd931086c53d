/*
 * Holds an int iStart plus a name string and a head icon string, serialized with Jce under tags 0
 * to 2. It is the tRoomInfo part of EffectsConfChangeNoticeMsg.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerInfo : JceStruct
    {
        private int _iStart;
        private string _sRoomEffectsMessengerName;
        private string _sHeadIcon;

        /// <summary>
        /// Both strings start empty, so a fresh instance has a non-null value for each of the two
        /// string tags that WriteTo emits.
        /// </summary>
        public EffectsMessengerInfo()
        {
            _sRoomEffectsMessengerName = "";
            _sHeadIcon = "";
        }

        public int iStart
        {
            get => _iStart;
            set => _iStart = value;
        }
        public string sRoomEffectsMessengerName
        {
            get => _sRoomEffectsMessengerName;
            set => _sRoomEffectsMessengerName = value;
        }

        public string sHeadIcon
        {
            get => _sHeadIcon;
            set => _sHeadIcon = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStart, 0);
            _os.Write(sRoomEffectsMessengerName, 1, true);
            _os.Write(sHeadIcon, 2, true);
        }

        /// <summary>
        /// These are optional reads: a missing tag keeps the property's current value, so a reused
        /// instance can carry over values from earlier data.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iStart = _is.Read(iStart, 0, false);
            sRoomEffectsMessengerName = _is.Read(sRoomEffectsMessengerName, 1, false);
            sHeadIcon = _is.Read(sHeadIcon, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(iStart, "iStart");
            d.Display(sRoomEffectsMessengerName, "sRoomEffectsMessengerName");
            d.Display(sHeadIcon, "sHeadIcon");
        }
    }
}
