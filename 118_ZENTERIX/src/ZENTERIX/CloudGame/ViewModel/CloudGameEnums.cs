using Zenterix.CloudGame.CustomTaf;
using Zenterix.CloudGame.Interface;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>ObroNiaClientCommNotice.iType: what the client notice carries.</summary>
    internal enum AudioRoomOpType
    {
        // An AudioRoomBaseNotice of the audio room (088's PushService unwraps type 0 so).
        AUDIO_ROOM_OP_RECEIVE_BASE = 0,
        // An AudioRoomBaseNotice of the cloud game (CloudGameCommonHelper sends type 2).
        AUDIO_ROOM_OP_CLOUD_GAME = 2
    }

    /// <summary>
    /// CommChatRoomNotice.iUri of a member joining or leaving the room (the title view reads 2
    /// as leaving).
    /// </summary>
    internal enum AudioRoomIUriType
    {
        AUDIO_ROOM_IURI_JOIN_CHATROOM = 1,
        AUDIO_ROOM_IURI_LEAVE_CHATROOM = 2
    }

    /// <summary>
    /// The iUri of a cloud-game AudioRoomBaseNotice, as the play view names the ones it handles.
    /// </summary>
    internal enum AudioRoomCloudGameIUriType
    {
        STOP_GAME_NOTICE = ECloudGameBaseProtocol.ECLOUDGAME_StopGameNotice,
        APPLY_GAME_RESPONSE = ECloudGameBaseProtocol.ECLOUDGAME_GameApplyResponse,
        GAME_CONTROL_RECYCLE = ECloudGameBaseProtocol.ECLOUDGAME_RecycleControl,
        MEMBER_STOP_GAME_NOTICE = ECloudGameBaseProtocol.ECLOUDGAME_MemberStopGameNotice
    }

    /// <summary>The role a player starts the game process with (GamePlayerProxy.StartPlayer).</summary>
    internal enum EPPGameRoleType
    {
        EPPRoleMixPlayer = 0
    }

    /// <summary>The microphone position handed to the game process at start.</summary>
    internal enum EMicEPos
    {
        EMicEPos_Up = 1
    }

    /// <summary>The stream the game process plays: sound and picture.</summary>
    internal enum EStreamType
    {
        EStreamType_AV = 0
    }

    /// <summary>FuncResult.iSuccess of a request that got its answer.</summary>
    internal static class TupState
    {
        internal const int TUP_SUCCESS = 0;
    }

    /// <summary>Where a control recycle comes from: the toolbar's, the default one.</summary>
    internal static class RecycleFrom
    {
        internal const RecycleControl.eSource RecycleDefault = RecycleControl.eSource.eFromToolBar;
    }
}
