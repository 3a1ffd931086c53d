/*
 * Holds the launch settings for a game process, including host, a placement rectangle, pipeName,
 * user, session, room and game identifiers, and serializes them as a Jce struct with tags 0 to 17.
 * ReadFrom marks every tag required, so input missing any of them fails to deserialize, and
 * JceSerialize's wrappers then return null.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC
{
    public class GameProcessArgs : JceStruct
    {
        public long host { get; set; }
        public double top { get; set; }
        public double left { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public string pipeName { get; set; }
        public long userid { get; set; }
        public long SessionId { get; set; }
        public string RoomId { get; set; }
        public int appid { get; set; }
        public int mouseType { get; set; }
        public int ResType { get; set; }
        public double ratio { get; set; }
        public string ua { get; set; }
        public int loginMode { get; set; }
        public string GameID { get; set; }
        public string GameType { get; set; }

        /// <summary>
        /// Last field, at tag 17; a sender that never sets it still writes false, which ReadFrom
        /// requires to be present.
        /// </summary>
        public bool debugEnv { get; set; }



        /// <summary>
        /// Tag numbers and types here must match WriteTo; a new field needs the same new tag in
        /// both methods.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {

            this.host = _is.Read(this.host, 0, true);
            this.top = _is.Read(this.top, 1, true);
            this.left = _is.Read(this.left, 2, true);
            this.width = _is.Read(this.width, 3, true);
            this.height = _is.Read(this.height, 4, true);
            this.pipeName = _is.Read(this.pipeName, 5, true);
            this.userid = _is.Read(this.userid, 6, true);
            this.SessionId = _is.Read(this.SessionId, 7, true);
            this.RoomId = _is.Read(this.RoomId, 8, true);
            this.appid = _is.Read(this.appid, 9, true);
            this.mouseType = _is.Read(this.mouseType, 10, true);
            this.ResType = _is.Read(this.ResType, 11, true);
            this.ratio = _is.Read(this.ratio, 12, true);
            this.ua = _is.Read(this.ua, 13, true);
            this.loginMode = _is.Read(this.loginMode, 14, true);
            this.GameID = _is.Read(this.ua, 15, true);
            this.GameType = _is.Read(this.ua, 16, true);
            this.debugEnv = _is.Read(this.debugEnv, 17, true);

        }
        /// <summary>
        /// Strings are written with a third argument of false; the numeric fields take only a value
        /// and a tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.host, 0);
            _os.Write(this.top, 1);
            _os.Write(this.left, 2);
            _os.Write(this.width, 3);
            _os.Write(this.height, 4);
            _os.Write(this.pipeName, 5, false);
            _os.Write(this.userid, 6);
            _os.Write(this.SessionId, 7);
            _os.Write(this.RoomId, 8, false);
            _os.Write(this.appid, 9);
            _os.Write(this.mouseType, 10);
            _os.Write(this.ResType, 11);
            _os.Write(this.ratio, 12);
            _os.Write(this.ua,13,false);
            _os.Write(this.loginMode,14);
            _os.Write(this.GameID,15,false);
            _os.Write(this.GameType,16,false);
            _os.Write(this.debugEnv,17);
        }

    }
}
