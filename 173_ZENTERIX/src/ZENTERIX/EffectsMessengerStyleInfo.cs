/*
 * Holds three strings for an effect's style (a head icon, a tail icon and a background) and
 * serializes them with Jce. It is nested as tStyleInfo in EffectsMessengerFullItem and
 * EffectsMessengerSimpleStyleItem.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerStyleInfo : JceStruct
    {
        private string _sHeadIcon;
        private string _sTailIcon;
        private string _sBackground;

        public EffectsMessengerStyleInfo()
        {
            _sHeadIcon = "";
            _sTailIcon = "";
            _sBackground = "";
        }

        public string sHeadIcon
        {
            get => _sHeadIcon;
            set => _sHeadIcon = value;
        }

        public string sTailIcon
        {
            get => _sTailIcon;
            set => _sTailIcon = value;
        }


        public string sBackground
        {
            get => _sBackground;
            set => _sBackground = value;
        }


        /// <summary>
        /// Tags here start at 1, not 0, for sHeadIcon, sTailIcon and sBackground. ReadFrom uses the
        /// same 1 to 3, and any peer must too, or the strings land in the wrong fields or go
        /// unread.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sHeadIcon, 1, true);
            _os.Write(sTailIcon, 2, true);
            _os.Write(sBackground, 3, true);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            sHeadIcon = _is.Read(sHeadIcon, 1, false);
            sTailIcon = _is.Read(sTailIcon, 2, false);
            sBackground = _is.Read(sBackground, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(sHeadIcon, "sHeadIcon");
            d.Display(sTailIcon, "sTailIcon");
            d.Display(sBackground, "sBackground");
        }
    }
}
