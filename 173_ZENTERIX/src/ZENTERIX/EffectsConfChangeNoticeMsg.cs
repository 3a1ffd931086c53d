/*
 * Bundles three nested Jce structs (a comm item, a style item and an info record) and serializes
 * them as tags 0 to 2. Each nested object writes and reads its own fields through its own WriteTo
 * and ReadFrom.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Windows;
    using Wup.Jce;

    public sealed class EffectsConfChangeNoticeMsg : JceStruct
    {
        public EffectsConfChangeNoticeMsg()
        {
        }

        public EffectsMessengerSimpleCommItem tRoomDefaultComm { get; set; }

        public EffectsMessengerSimpleStyleItem tRoomDefaultStyle { get; set; }

        public EffectsMessengerInfo tRoomInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tRoomDefaultComm, 0);
            _os.Write(tRoomDefaultStyle, 1);
            _os.Write(tRoomInfo, 2);
        }

        /// <summary>
        /// Each result is cast to the property's struct type, and the cast must match what was
        /// written at that tag; all three tags are read as optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tRoomDefaultComm = (EffectsMessengerSimpleCommItem)_is.Read(tRoomDefaultComm, 0, false);
            tRoomDefaultStyle = (EffectsMessengerSimpleStyleItem)_is.Read(tRoomDefaultStyle, 1, false);
            tRoomInfo = (EffectsMessengerInfo)_is.Read(tRoomInfo, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(tRoomDefaultComm, "tRoomDefaultComm");
            d.Display(tRoomDefaultStyle, "tRoomDefaultStyle");
            d.Display(tRoomInfo, "tRoomInfo");
        }
    }
}
