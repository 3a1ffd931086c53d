/*
 * Encodes a request that pairs a user and a game with an int wifi value and an app id, as four Jce
 * fields under tags 0 to 3. WriteTo and ReadFrom use the same tags in the same order. ReadFrom
 * keeps a property's current value when its tag is absent, so a message without tag 2 leaves wifi
 * at 0 on a new object. Display prints the four fields by name.
 */
#nullable enable

using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class GameReserveWifiDlReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        private int _gameId = 0;
        public int gameId
        {
            get => _gameId;
            set => _gameId = value;
        }

        private int _wifi = 0;
        public int wifi
        {
            get => _wifi;
            set => _wifi = value;
        }

        private int _appId = 0;
        public int appId
        {
            get => _appId;
            set => _appId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.gameId, 1);
            _os.Write(this.wifi, 2);
            _os.Write(this.appId, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.gameId = _is.Read(this.gameId, 1, false);
            this.wifi = _is.Read(this.wifi, 2, false);
            this.appId = _is.Read(this.appId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {

            var jd = new JceDisplayer(_os, _level);

            jd.Display(this.tId, "tId");
            jd.Display(this.gameId, "gameId");
            jd.Display(this.wifi, "wifi");
            jd.Display(this.appId, "appId");
        }
    }
}
