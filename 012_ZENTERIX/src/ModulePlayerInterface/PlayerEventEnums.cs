namespace ModulePlayerInterface
{
    // The event, set-type and audio-status numbers of the player process's pipe messages. The code
    // gives none of them (the player's Player.jce is not in the tree); numbered from 0.
    public enum EvtType
    {
        KPlayerIncomingAudioVolumes = 0,
        KAudioPushStatus,
        PLAYER_NOTICE_INIT_SUCCESS,
        PLAYER_STATUS_EVENT_PacketLossRate_Hight,
        PLAYER_STATUS_EVENT_Video_STOP
    }

    public enum eAVSetType
    {
        ePresenterSendAudioProcessStatus = 0,
        ePresenterSendVideoStreamInfo,
        ePresenterSetUserVoiceMuteInfo
    }

    public enum PlayAudioSetStatusEventItem
    {
        AEC_DENOISE = 0,
        AEC_ECHO_CANCELLER,
        MIC_VOLUME,
        ADD_AUDIOINFO
    }
}
