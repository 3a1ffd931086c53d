/*
 * Declares four enums of fixed numeric codes: kinds of event and the sub-codes that go with them.
 * Every member has an explicit value, so reordering members does not change the numbers.
 */
namespace ModulePlayerInterface
{
    public enum EventItem
    {
        /// <summary>
        /// Starts at 1, so default(EventItem), which is 0, matches no member.
        /// </summary>
        STREAM_PARAM = 1,
        WNDHANDLE_PARAM = 2,
        VOLUME_PARAM = 3,
        PLAYER_STATUS = 4,
        SET_PLAY_STATUS = 5,
        SET_AUDIO_PLAYER_STATE = 6
    }

    public enum PlayStatusEventItem
    {
        START = 1,
        PAUSE = 2,
        STOP = 3,
        EXIT = 4
    }

    public enum PlayerStatusEventItem
    {
        INIT_STATE = 0,
        ONLINE  = 1,
        NEED_VP_UPDATE = 2,
        NO_VIDEO_BUF = 3,
        USER_VOLUME = 4,
        MIC_VOLUME = 5,
        AUDIO_PULL_STATUS = 6,
        AUDIO_PUSH_STATUS = 7
    }

    public enum AudioPlayStatusEventItem
    {
        UPDATE_AUDIO_STREAM =0,
        SET_MIC_VOLUME = 1,
        SET_KALAOK_VOLUME = 2,
        SET_DENOISE_ENABLED = 3,
        SET_AEC_ENABLED = 4,
        SET_AGC_ENABLED = 5
    }
}
