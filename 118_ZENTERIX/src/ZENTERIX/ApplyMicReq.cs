/*
 * Carries a guest's mic application: a long uid, an audio stream name, a nickname and an avatar
 * URI under Jce tags 0 to 3. ReadFrom and WriteTo handle them in tag order; sNick and sAvatarUri
 * start empty, while sAudioStreamName has no initializer.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 嘉宾身份上麦申请结构
    /// </summary>
    public class ApplyMicReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户的UID
        /// </summary>
        public long lUid { get; set; }
        /// <summary>
        /// 预上麦音频流名称
        /// </summary>
        public string sAudioStreamName { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string sNick { get; set; } = "";
        /// <summary>
        /// avatar URI
        /// </summary>
        public string sAvatarUri { get; set; } = "";
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Every field here is read with true as the last argument, whereas the CYLANIA and
            // CloudGame structs pass false.
            lUid = _is.Read(lUid, 0, true);
            sAudioStreamName = _is.Read(sAudioStreamName, 1, true);
            sNick = _is.Read(sNick, 2, true);
            sAvatarUri = _is.Read(sAvatarUri, 3, true);
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sAudioStreamName, 1, false);
            _os.Write(sNick, 2, false);
            _os.Write(sAvatarUri, 3, false);
        }
    }
}
