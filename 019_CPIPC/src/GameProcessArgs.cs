/*
 * Jce struct of 24 values that ReadFrom and WriteTo map to fixed tags 0 through 23 in declaration
 * order. The two methods must give each field the same tag, since the peer matches fields by tag,
 * not by name. Tags 0 to 18 are required when read and 19 to 23 optional, so data lacking the last
 * five tags can still be read.
 */
namespace CP.IPC
{
    public class GameProcessArgs : Wup.Jce.JceStruct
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
        public double  ratio { get; set; }
        public string ua { get; set; }
        public string gameID { get; set; }
        public string gameType { get; set; }
        public bool debugEnv { get; set; }
        public int bitrate { get; set; }
        public string reportSession { get; set; }

        /// <summary>
        /// iRecovery 1 表示是恢复模式，0或者缺失都是直播编码
        /// </summary>
        public int Recovery { get; set; }

        public string TransferIp { get; set; }
        public string ServerIp { get; set; }

        /// <summary>
        /// iCodeRateType: 0:正常编码  2:实验1编码    4:实验2编码  5:自适应编码   所有1都表示画质编码（即自适应画质编码) 且DType=6
        /// </summary>
        public int iCodeRateType { get; set; }


        public double Scale { get; set; }

        /// <summary>
        /// Reads the tags in ascending order; each call is given the property's current value to
        /// fall back on, so optional tags missing from a fresh instance's input leave 0, 0.0 or
        /// null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            host = _is.Read(host, 0, true);
            top = _is.Read(top, 1, true);
            left = _is.Read(left, 2, true);
            width = _is.Read(width, 3, true);
            height = _is.Read(height, 4, true);
            pipeName = _is.Read(pipeName, 5, true);
            userid = _is.Read(userid, 6, true);

            SessionId = _is.Read(SessionId, 7, true);
            RoomId = _is.Read(RoomId, 8, true);
            appid = _is.Read(appid, 9, true);
            mouseType = _is.Read(mouseType, 10, true);
            ResType = _is.Read(ResType, 11, true);
            ratio = _is.Read(ratio, 12, true);
            ua = _is.Read(ua, 13, true);
            gameID = _is.Read(ua, 14, true);
            gameType = _is.Read(ua, 15, true);
            debugEnv = _is.Read(debugEnv, 16, true);

            bitrate = _is.Read(bitrate, 17, true);
            reportSession = _is.Read(reportSession, 18, true);
            // From this tag on reads are optional, so an encoding that stops after tag 18 still
            // parses.
            Recovery = _is.Read(Recovery, 19, false);

            TransferIp = _is.Read(TransferIp, 20, false);
            ServerIp = _is.Read(ServerIp, 21, false);

            iCodeRateType = _is.Read(iCodeRateType, 22, false);
            Scale = _is.Read(Scale, 23, false);
        }

        /// <summary>
        /// Writes all 24 tags, optional ones included, so its output always meets ReadFrom's
        /// required tags; a new field needs a new tag number here and in ReadFrom alike.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(host, 0);
            _os.Write(top, 1);
            _os.Write(left, 2);
            _os.Write(width, 3);
            _os.Write(height, 4);
            _os.Write(pipeName, 5, false);
            _os.Write(userid, 6);

            _os.Write(SessionId, 7);
            _os.Write(RoomId, 8, false);
            _os.Write(appid, 9);
            _os.Write(mouseType, 10);
            _os.Write(ResType, 11);
            _os.Write(ratio, 12);
            _os.Write(ua, 13, false);
            _os.Write(gameID, 14, false);
            _os.Write(gameType, 15, false);
            _os.Write(debugEnv, 16);
            _os.Write(bitrate, 17);
            _os.Write(reportSession, 18, false);
            _os.Write(Recovery, 19);

            _os.Write(TransferIp, 20, false);
            _os.Write(ServerIp, 21, false);

            _os.Write(iCodeRateType, 22);
            _os.Write(Scale, 23);
        }
    }
}
