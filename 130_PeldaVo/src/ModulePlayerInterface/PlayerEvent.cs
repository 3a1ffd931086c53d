/*
 * Integer event codes for the player module: EventItem names the kind of event, and the other
 * three enums give sub-codes for play commands, player status and audio settings.
 */
namespace ModulePlayerInterface
{
    public enum EventItem
    {
        STREAM_PARAM = 1,
        WNDHANDLE_PARAM,
        VOLUME_PARAM,
        PLAYER_STATUS,
        SET_PLAY_STATUS,
        SET_AUDIO_PLAYER_STATE,
        EXIT_ROOM,
        VIDEO_AUDIO_CHANGE_STATE,
        CLOUD_STREAM_TASK_MODIFY,
        CLOUD_STREAM_TASK_RES
    }

    public enum PlayStatusEventItem
    {
        START = 1,
        PAUSE,
        STOP,
        EXIT
    }

    public enum PlayerStatusEventItem
    {
        /// <summary>
        /// This enum and AudioPlayStatusEventItem start at 0, the other two at 1, and later values
        /// follow declaration order, so inserting a member shifts every code after it.
        /// </summary>
        INIT_STATE = 0,
        ONLINE,
        NEED_VP_UPDATE,
        NO_VIDEO_BUF,
        USER_VOLUME,
        MIC_VOLUME,
        AUDIO_PULL_STATUS,
        AUDIO_PUSH_STATUS,
    }

    public enum AudioPlayStatusEventItem
    {
        UPDATE_AUDIO_STREAM = 0,
        SET_MIC_VOLUME,
        SET_KALAOK_VOLUME,
        SET_DENOISE_ENABLED,
        SET_AEC_ENABLED,
        SET_AGC_ENABLED
    }
}
