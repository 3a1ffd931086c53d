/*
 * Serializes one boolean flag as Jce tag 0; ReadFrom and WriteTo must keep using the same tag.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 音频房业务开关消息
    /// </summary>
    internal class UpdateAudioRoomEntrySwitch : JceStruct
    {

        public bool bShow { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is read as optional, with the current bShow passed as the fallback value.
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }
}
