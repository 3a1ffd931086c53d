/*
 * Jce response describing a granted game session: the room id, session id, server endpoint, app
 * id, mouse type, heartbeat interval, common data, running uid and three province strings. The tag
 * number, not the property order, fixes each field's place on the wire. For example, GameRoomId is
 * tag 0 even though it is declared near the end. String properties have no initializer, so they
 * are null until read or set.
 */
using System;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    public class GameApplyRsp : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.ServerIp
        /// </summary>
        public string ServerIp { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.ServerPort
        /// </summary>
        public Int32 ServerPort { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.AppId
        /// </summary>
        public Int32 AppId { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.SessionId
        /// </summary>
        public long SessionId { get; set; }

        public Int32 iMouseType { get; set; }

        /// <summary>
        /// 发送交互心跳的时间间隔 -毫秒
        /// </summary>
        public Int32 iHeartBeatInterval { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.sAppCommonData
        /// </summary>
        public string sAppCommonData { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.lRunGameUid
        /// </summary>
        public long lRunGameUid { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.GameApplyRsp.sGameRoomId
        /// </summary>
        public string GameRoomId { get; set; }

        /// <summary>
        /// These three provinces take tags 9 to 11, the only optional tags in this struct.
        /// </summary>
        public string user_province { get; set; }
        public string proxy_province { get; set; }
        public string cloud_province { get; set; }


        /// <summary>
        /// Tags 0 through 8 are read as required and tags 9 through 11 as optional. A change to any
        /// tag number must be made in both methods and on the peer.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.GameRoomId = _is.Read(this.GameRoomId, 0, true);
            this.SessionId = _is.Read(this.SessionId, 1, true);
            this.ServerIp = _is.Read(this.ServerIp, 2, true);
            this.ServerPort = _is.Read(this.ServerPort, 3, true);
            this.AppId = _is.Read(this.AppId, 4, true);
            this.iMouseType = _is.Read(this.iMouseType, 5, true);
            this.iHeartBeatInterval = _is.Read(this.iHeartBeatInterval, 6, true);
            this.sAppCommonData = _is.Read(this.sAppCommonData, 7, true);
            this.lRunGameUid = _is.Read(this.lRunGameUid, 8, true);
            this.user_province = _is.Read(this.user_province, 9, false);
            this.proxy_province = _is.Read(this.proxy_province, 10, false);
            this.cloud_province = _is.Read(this.cloud_province, 11, false);
        }

        /// <summary>
        /// Writes tags 0 through 11 in the order that ReadFrom reads them. Numeric fields use the
        /// two-argument Write and strings pass the extra false flag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.GameRoomId, 0, false);
            _os.Write(this.SessionId, 1);
            _os.Write(this.ServerIp, 2, false);
            _os.Write(this.ServerPort, 3);
            _os.Write(this.AppId, 4);
            _os.Write(this.iMouseType, 5);
            _os.Write(this.iHeartBeatInterval, 6);
            _os.Write(this.sAppCommonData, 7, false);
            _os.Write(this.lRunGameUid, 8);
            _os.Write(this.user_province, 9, false);
            _os.Write(this.proxy_province, 10, false);
            _os.Write(this.cloud_province, 11, false);
        }
    }
}
