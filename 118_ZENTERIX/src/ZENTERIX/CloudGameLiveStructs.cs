using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The iUri of an AudioRoomBaseNotice as the audience view names them: the room's mic
    /// notices (088's EAudioRoomBaseProtocol) and the cloud game's (ECloudGameBaseProtocol).
    /// </summary>
    public enum AudioRoomBaseProtoCmd
    {
        EchatUserApplyMicPassed_Robot = 1002,
        EchatUserCancelMicRes = 1008,
        CloudGameUpdateRoomInfo_Robot = Zenterix.CloudGame.Interface.ECloudGameBaseProtocol.ECLOUDGAME_UpdateRoomInfoEx,
        CloudGameStopNotice_Robot = Zenterix.CloudGame.Interface.ECloudGameBaseProtocol.ECLOUDGAME_StopGameNotice,
        CloudGameStartReq_Robot = Zenterix.CloudGame.Interface.ECloudGameBaseProtocol.ECLOUDGAME_GameApplyResponse
    }

    /// <summary>liveui changeStreamSetting: the broadcast's bitrate in kbps.</summary>
    public sealed class ChangeStreamSettingReq : JceStruct
    {
        public UserId tId { get; set; } = new UserId();
        public int iBitRate { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iBitRate, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            iBitRate = _is.Read(iBitRate, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iBitRate, "iBitRate");
        }
    }

    /// <summary>liveui endLive's answer.</summary>
    public sealed class EndLiveRsp : JceStruct
    {
        public string sMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }
    }

    /// <summary>The queue's push (signal 1032002) while a game is queued.</summary>
    public sealed class CloudGameQueueNotice : JceStruct
    {
        public CloudGameQueuePushInfo tCloudGameQueuePushInfo { get; set; } = new CloudGameQueuePushInfo();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tCloudGameQueuePushInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tCloudGameQueuePushInfo = (CloudGameQueuePushInfo)_is.Read(tCloudGameQueuePushInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tCloudGameQueuePushInfo, "tCloudGameQueuePushInfo");
        }
    }
}
