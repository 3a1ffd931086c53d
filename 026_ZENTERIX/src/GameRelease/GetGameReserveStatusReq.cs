/*
 * Request struct of six fields on JCE tags 0 to 5: a UserId, an int game id, an int client, a
 * string channel id, an int game type and a long anchor id. WriteTo emits them in tag order,
 * ReadFrom reads them back by the same tags, and Display prints them under their property names.
 * The only reference-typed members are tId, which starts null, and channelId, which starts empty.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class GetGameReserveStatusReq : JceStruct
    {
        public ZENTERIX.UserId tId
        {
            get; set;
        }
        private int _gameId;
        public int gameId
        {
            get { return _gameId; }
            set { _gameId = value; }
        }
        private int _client;
        public int client
        {
            get { return _client; }
            set { _client = value; }
        }
        private string _channelId = "";
        public string channelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }
        private int _gameType;
        public int gameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }
        private long _anchorId;
        public long anchorId
        {
            get { return _anchorId; }
            set { _anchorId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The ints and the long use the two-argument Write. channelId at tag 3 gets an extra
            // true argument, as every string field in these structs does.
            _os.Write(this.tId, 0);
            _os.Write(this.gameId, 1);
            _os.Write(this.client, 2);
            _os.Write(this.channelId, 3, true);
            _os.Write(this.gameType, 4);
            _os.Write(this.anchorId, 5);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read passes the current value and false, so the tag is read as optional. When a
            // tag is missing, the passed-in value is what comes back, for example 0 for gameId on
            // a fresh instance.
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.gameId = _is.Read(this.gameId, 1, false);
            this.client = _is.Read(this.client, 2, false);
            this.channelId = _is.Read(this.channelId, 3, false);
            this.gameType = _is.Read(this.gameType, 4, false);
            this.anchorId = _is.Read(this.anchorId, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.gameId, "gameId");
            _ds.Display(this.client, "client");
            _ds.Display(this.channelId, "channelId");
            _ds.Display(this.gameType, "gameType");
            _ds.Display(this.anchorId, "anchorId");
        }
    }
}
