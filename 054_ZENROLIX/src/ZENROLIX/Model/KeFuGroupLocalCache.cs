/*
 * Jce-serialized structs for a local cache. KeFuGroupLocalCache holds a list of session entries at
 * tag 0. Each KeFuGroupSessionLocalInfo stores a session id at tag 0 and a URL at tag 1. ReadFrom
 * and WriteTo must keep the same tags and types, or cached data written earlier will not read
 * back.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENROLIX.Model
{
    public class KeFuGroupSessionLocalInfo : JceStruct
    {
        public long lSessionId { get; set; } = 0;

        public string sSessionUrl { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            lSessionId = _is.Read(lSessionId, 0, false);
            sSessionUrl = _is.Read(sSessionUrl, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lSessionId, 0);
            _os.Write(sSessionUrl, 1, false);
        }
    }

    /// <summary>
    /// 本地缓存key
    /// </summary>
    public class KeFuGroupLocalCache : JceStruct
    {
        public List<KeFuGroupSessionLocalInfo> vSessions = new List<KeFuGroupSessionLocalInfo>();

        public override void ReadFrom(JceInputStream _is)
        {
            vSessions = (List<KeFuGroupSessionLocalInfo>)_is.Read(vSessions, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vSessions, 0);
        }
    }

}
