using System.Collections.Generic;
using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// One mic seat as the room broadcasts it; tags 0-7 guessed in the order the member panel fills them.
    /// </summary>
    public sealed class MicUserInfo : JceStruct
    {
        public long lUid { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public string sStreamName { get; set; } = "";
        public bool bMicOpen { get; set; }
        public bool bMicBanned { get; set; }
        public bool bSpeaking { get; set; }
        public bool bEmpty { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1);
            _os.Write(sAvatar, 2);
            _os.Write(sStreamName, 3);
            _os.Write(bMicOpen, 4);
            _os.Write(bMicBanned, 5);
            _os.Write(bSpeaking, 6);
            _os.Write(bEmpty, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
            sStreamName = _is.Read(sStreamName, 3, false);
            bMicOpen = _is.Read(bMicOpen, 4, false);
            bMicBanned = _is.Read(bMicBanned, 5, false);
            bSpeaking = _is.Read(bSpeaking, 6, false);
            bEmpty = _is.Read(bEmpty, 7, false);
        }
    }
}
