using System.Text;
using Wup.Jce;

namespace QuaneRex
{
    // The message types on the pipes between MediaPlayer and the player process. The IDL is not in
    // the code: the types both sides share with 157's kProcessToClient keep its numbers.
    public enum kProcessToClient
    {
        kSecPackTypeStreamInfo = 2,
        kSecPackTypeStopNotice = 3,
        kSecPackTypeVolumeNotice = 5,
        kSecPackTypeVodSeekNotice = 11,
        kSecPackTypePlayCSharpRequestMmName = 100,
        kSecPackTypeVodLoopPlayNotice = 101
    }

    public enum kClientToProcess
    {
        kSecPackTypeKiwiImplAbilityNotify = 1,
        kSecPackTypeStreamStateNotify,
        kSecPackTypePlayEventNotice,
        kSecPackTypePlayCSharpNotifyMmName,
        kSecPackTypeH265SupportNotice,
        kSecPackTypeVodPlayStateChange,
        kSecPackTypeVodPlayError,
        kSecPackTypeVodPlayBufferingChange,
        kSecPackTypeVodPlayTotalTime,
        kSecPackTypeVodPlayPlayedTimeChange
    }

    /// <summary>
    /// The player's ability version, sent when it starts.
    /// </summary>
    public sealed class PlayerAbilityInfo : JceStruct
    {
        public int iAbilityVersion { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAbilityVersion, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAbilityVersion = _is.Read(iAbilityVersion, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(iAbilityVersion, "iAbilityVersion");
        }
    }
}
