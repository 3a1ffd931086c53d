/*
 * Jce request that carries the applying user's uid, audio stream name, nickname and avatar. The
 * property order differs from the tag order, and the tag numbers in ReadFrom and WriteTo define
 * the wire layout.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    public class GameApplyReq : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyReq.sNick
        /// </summary>
        public string sNick { get; set; } = "";
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyReq.sAvatar
        /// </summary>
        public string sAvatar { get; set; } = "";
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyReq.lUid
        /// </summary>
        public long lUid { get; set; }
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyReq.sAudioStreamName
        /// </summary>
        public string sAudioStreamName { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Tags 0 and 1, the uid and stream name, are read as required. Tags 2 and 3, the
            // nickname and avatar, are optional.
            this.lUid = _is.Read(this.lUid, 0, true);
            this.sAudioStreamName = _is.Read(this.sAudioStreamName, 1, true);
            this.sNick = _is.Read(this.sNick, 2, false);
            this.sAvatar = _is.Read(this.sAvatar, 3, false);
        }

        /// <summary>
        /// Writes each tag in the same order that ReadFrom reads it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sAudioStreamName, 1, false);
            _os.Write(this.sNick, 2, false);
            _os.Write(this.sAvatar, 3, false);
        }
    }
}
