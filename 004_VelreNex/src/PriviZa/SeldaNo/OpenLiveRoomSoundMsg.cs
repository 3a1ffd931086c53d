/*
 * Carries a single boolean at tag 0 that is false until set or read. The class is internal because
 * it has no access modifier.
 */
using Wup.Jce;

namespace PriviZa.SeldaNo
{
    class OpenLiveRoomSoundMsg : JceStruct
    {
        public bool bOpenSound { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            bOpenSound = _is.Read(bOpenSound, 0, false);
        }

        public  override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bOpenSound, 0);
        }
    }
}
