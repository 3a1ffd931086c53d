/*
 * Combines the three parts of one effect entry (base configuration, style and comm settings) as
 * nested Jce structs under tags 0, 1 and 2.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerFullItem : JceStruct
    {
        public EffectsMessengerFullItem()
        {
        }
        /// <summary>
        /// None of the three nested properties has an initializer, so each is null on a new
        /// instance until it is assigned or read.
        /// </summary>
        public EffectsMessengerBaseConf tBaseConf { get; set; }

        public EffectsMessengerStyleInfo tStyleInfo { get; set; }

        public EffectsMessengerCommInfo tCommInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tBaseConf, 0);
            _os.Write(tStyleInfo, 1);
            _os.Write(tCommInfo, 2);
        }

        /// <summary>
        /// Each nested result is cast to its concrete struct type, so the type written at each tag
        /// must match.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tBaseConf = (EffectsMessengerBaseConf)_is.Read(tBaseConf, 0, false);
            tStyleInfo = (EffectsMessengerStyleInfo)_is.Read(tStyleInfo, 1, false);
            tCommInfo = (EffectsMessengerCommInfo)_is.Read(tCommInfo, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(tBaseConf, "tBaseConf");
            d.Display(tStyleInfo, "tStyleInfo");
            d.Display(tCommInfo, "tCommInfo");
        }
    }
}
