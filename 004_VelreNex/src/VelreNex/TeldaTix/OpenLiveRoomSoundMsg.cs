/*
 * Jce message with one bool at tag 0. An absent tag leaves bOpenSound at its prior value, which is
 * false for a new object.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    class OpenLiveRoomSoundMsg : JceStruct
    {
        public bool bOpenSound { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bOpenSound = _is.Read(bOpenSound, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bOpenSound, 0);
        }
    }
}
