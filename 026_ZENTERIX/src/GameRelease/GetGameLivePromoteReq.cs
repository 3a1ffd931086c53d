/*
 * Request struct holding a UserId, a long liveUid and an int client, serialized through JCE by tag
 * number. WriteTo and ReadFrom must use the same tag for each field, or a reader will place values
 * in the wrong member.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class GetGameLivePromoteReq : JceStruct
    {
        public ZENTERIX.UserId tId
        {
            get; set;
        }
        private long _liveUid;
        public long liveUid
        {
            get { return _liveUid; }
            set { _liveUid = value; }
        }
        private int _client;
        public int client
        {
            get { return _client; }
            set { _client = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The tags go 0, 2, 3 and skip 1. ReadFrom uses the same three numbers, so an instance
            // written here and read back by this class stays matched.
            _os.Write(this.tId, 0);
            _os.Write(this.liveUid, 2);
            _os.Write(this.client, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.liveUid = _is.Read(this.liveUid, 2, false);
            this.client = _is.Read(this.client, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.liveUid, "liveUid");
            _ds.Display(this.client, "client");
        }
    }
}
