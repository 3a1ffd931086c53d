using System.Collections.Generic;
using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// An ad report: the ad's report data, the user agent and the client's environment.
    /// </summary>
    public sealed class TrackReq : JceStruct
    {
        public string e { get; set; } = "";
        public string ua { get; set; } = "";
        public Dictionary<string, string> env { get; set; }
        public Dictionary<string, string> localEnv { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(e, 0);
            _os.Write(ua, 1);
            if (env != null)
                _os.Write(env, 2);
            if (localEnv != null)
                _os.Write(localEnv, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            e = _is.Read(e, 0, false);
            ua = _is.Read(ua, 1, false);
            env = (Dictionary<string, string>)_is.Read(env, 2, false);
            localEnv = (Dictionary<string, string>)_is.Read(localEnv, 3, false);
        }
    }
}
