/*
 * Declares four enums of integer codes; only the first member of each is given a value, so every
 * later member is the previous value plus one, and inserting a member shifts all that follow.
 */
namespace ModulePlayerInterface
{
    /// <summary>
    /// 平级参数公用
    /// </summary>
    public enum EventItem
    {
        /// <summary>
        /// Codes run from 1 to 11, ending at VOICE_MUTE_INFO = 11; 0 has no member.
        /// </summary>
        STREAM_PARAM = 1,
        WNDHANDLE_PARAM,
        VOLUME_PARAM,
        PLAYER_STATUS,
        SET_PLAY_STATUS,

        SET_AUDIO_PLAYER_STATE,

        //退出房间
        EXIT_ROOM,

        VIDEO_AUDIO_CHANGE_STATE,

        // 云端串流任务变更时推送
        CLOUD_STREAM_TASK_MODIFY,

        // 串流任务响应
        CLOUD_STREAM_TASK_RES,

        VOICE_MUTE_INFO,
    }

    /// <summary>
    /// 播放器回调订阅
    /// </summary>
    public enum PlayStatusEventItem
    {
        /// <summary>
        /// START is 1, so EXIT is 4.
        /// </summary>
        START = 0x01,
        PAUSE,
        STOP,
        EXIT,
    };

    /// <summary>
    /// 播放器回调订阅
    /// </summary>
    public enum PlayerStatusEventItem
    {
        /// <summary>
        /// Runs from 0 to 7; AUDIO_PUSH_STATUS is 7.
        /// </summary>
        INIT_STATE = 0x00,
        ONLINE,
        NEED_VP_UPDATE,
        NO_VIDEO_BUF,
        USER_VOLUME,
        MIC_VOLUME,
        AUDIO_PULL_STATUS,
        AUDIO_PUSH_STATUS,  //ios推送音频已经发送成功，smali拉流成功
    };

    public enum AudioPlayStatusEventItem
    {
        /// <summary>
        /// SET_AGC_ENABLED ends the run at 5.
        /// </summary>
        UPDATE_AUDIO_STREAM = 0,
        SET_MIC_VOLUME,
        SET_KALAOK_VOLUME,
        SET_DENOISE_ENABLED,
        SET_AEC_ENABLED,
        SET_AGC_ENABLED
    };
}
