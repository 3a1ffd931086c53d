namespace Zenterix.CloudGame.Module.Game
{
    /// <summary>
    /// The id of a protocol packet the Channel sends to or gets from the cloud-game proxy inside
    /// its "control" command (ProtocolPacket.protocolId).
    /// </summary>
    internal enum ProtocolId
    {
        Request = 1,
        RequestResponse,
        EncodeParam,
        EncodeParamResponse,
        CommandHeartBeat,
        CommandHeartBeatRes,
        StreamReadyNotify,
        GAMEPAD_PLUGIN,
        GAMEPAD_PLUGIN_RES,
        GAMEPAD_UNPLUG,
        GAMEPAD_UNPLUG_RES,
        GAMEPAD_EVENT,
        CLOUD_CURSOR_EVENT,
        GAMING_EVENT,
        PROTOCOLID_TSINFO
    }
}
