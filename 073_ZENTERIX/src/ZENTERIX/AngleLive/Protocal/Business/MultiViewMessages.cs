using System.Collections.Generic;
using Wup.Jce;

// The multi-view bus messages the panel takes and posts (keyed by type name), and the Taf push it
// hands to the player. Their tags follow the order of the fields the code reads.
namespace Zenterix.AngleLive.Protocal.Business
{
    public sealed class AnchorInfo : JceStruct
    {
        public long lPid { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatarUri { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNick, 1);
            _os.Write(sAvatarUri, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatarUri = _is.Read(sAvatarUri, 2, false);
        }
    }

    /// <summary>The anchors of a multi-view room; the first iPlayNumber of them play.</summary>
    public sealed class EnterMultiViewWatch : JceStruct
    {
        public List<AnchorInfo> vAnchors { get; set; } = new List<AnchorInfo>();
        public int iPlayNumber { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vAnchors, 0);
            _os.Write(iPlayNumber, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vAnchors = (List<AnchorInfo>)_is.Read(vAnchors, 0, false);
            iPlayNumber = _is.Read(iPlayNumber, 1, false);
        }
    }

    public sealed class ExitMultiViewWatch : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }

    public sealed class ChangeMainView : JceStruct
    {
        public long lPid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
        }
    }

    /// <summary>The stream an anchor plays, whose order broadcasts the panel then joins.</summary>
    public sealed class PlayStreamNotice : JceStruct
    {
        public long lPid { get; set; }
        public string sStreamName { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sStreamName, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sStreamName = _is.Read(sStreamName, 1, false);
        }
    }

    /// <summary>The player's StreamStateNotify, reposted on the bus.</summary>
    public sealed class StreamStateChanged : JceStruct
    {
        public long lPid { get; set; }
        public int state { get; set; }
        public int reason { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(state, 1);
            _os.Write(reason, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            state = _is.Read(state, 1, false);
            reason = _is.Read(reason, 2, false);
        }
    }

    /// <summary>A server push of a joined order broadcast, relayed to the player as it came.</summary>
    public sealed class TafPushNotice : JceStruct
    {
        public int iUri { get; set; }
        public List<byte> vData { get; set; } = new List<byte>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iUri = _is.Read(iUri, 0, false);
            vData = _is.Read(vData, 1, false);
        }
    }

    /// <summary>Taf return codes; 0 is success.</summary>
    public static class TafRetCode
    {
        public const int TRC_OK = 0;
    }
}
