/*
 * Response struct pairing a nested GameCeterResponse at tag 0 with a nested GameLivePromote at tag
 * 1. Each is written and read as a unit through the same stream.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class GetGameLivePromoteResp : JceStruct
    {
        public GameCeterResponse response
        {
            get; set;
        }
        public GameLivePromote gameLivePromote
        {
            get; set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.gameLivePromote, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The nested reads come back as a base type and are cast to their declared types. Both
            // properties have no initializer and are null until set or read.
            this.response = (GameCeterResponse)_is.Read(this.response, 0, false);
            this.gameLivePromote = (GameLivePromote)_is.Read(this.gameLivePromote, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.gameLivePromote, "gameLivePromote");
        }
    }
}
