using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.CloudGame.Module.Game
{
    /// <summary>
    /// A heartbeat to the proxy and back: lId 1 the proxy's ("heartbeat" command), 2 the cloud
    /// server's (CommandHeartBeat); lTs the send time in ticks.
    /// </summary>
    public sealed class CloudGameHeartbeat : JceStruct
    {
        public long lId { get; set; }
        public long lTs { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lId, 0);
            _os.Write(lTs, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lId = _is.Read(lId, 0, false);
            lTs = _is.Read(lTs, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lId, "lId");
            _ds.Display(lTs, "lTs");
        }
    }

    /// <summary>The "ping" command that measures the delay to the proxy.</summary>
    public sealed class CloudGamePing : JceStruct
    {
        public long lId { get; set; }
        public long lClientSendTs { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lId, 0);
            _os.Write(lClientSendTs, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lId = _is.Read(lId, 0, false);
            lClientSendTs = _is.Read(lClientSendTs, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lId, "lId");
            _ds.Display(lClientSendTs, "lClientSendTs");
        }
    }

    /// <summary>The "userlogin" command: joins the game session of the room.</summary>
    public sealed class UserLogin : JceStruct
    {
        public string sRoomId { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sRoomId, "sRoomId");
        }
    }

    /// <summary>A game event the proxy pushes (GAMING_EVENT): event id and code.</summary>
    public sealed class CloudGamingEvent : JceStruct
    {
        public int ev { get; set; }
        public int code { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ev, 0);
            _os.Write(code, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            ev = _is.Read(ev, 0, false);
            code = _is.Read(code, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(ev, "ev");
            _ds.Display(code, "code");
        }
    }

    /// <summary>One timestamp of the delay measure (PROTOCOLID_TSINFO): its id and time.</summary>
    public sealed class ST_TSINFO : JceStruct
    {
        public int id { get; set; }
        public long ts { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(ts, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            ts = _is.Read(ts, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(ts, "ts");
        }
    }

    public sealed class ST_TSINFO_VEC : JceStruct
    {
        public List<ST_TSINFO> infos { get; set; } = new List<ST_TSINFO>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(infos, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            infos = (List<ST_TSINFO>)_is.Read(infos, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(infos, "infos");
        }
    }
}
