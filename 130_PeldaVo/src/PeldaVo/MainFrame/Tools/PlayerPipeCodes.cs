namespace PeldaVo.MainFrame
{
    /// <summary>
    /// What AVManager.OnRecvData is told by the read pipe. Values guessed; ePUT_UNKNOWN is ignored.
    /// </summary>
    internal enum EPlayerServiceUriType
    {
        ePUT_UNKNOWN = 0,
        ePUT_USER_VOLUME_PUSH_REQ = 1,
        ePUT_AUDIO_STREAM_PUSH_STATUS_REQ = 2,
    }
}

namespace PeldaVo.MainFrame.Tools
{
    /// <summary>
    /// The read pipe forwards player events under these codes to AVManager, which reads them as
    /// EPlayerServiceUriType: the player state goes nowhere, volume and push state to their handlers.
    /// </summary>
    internal enum AR_URI
    {
        AR_URI_PLAYER_STATE = EPlayerServiceUriType.ePUT_UNKNOWN,
        AR_URI_PLAYER_VOLUME = EPlayerServiceUriType.ePUT_USER_VOLUME_PUSH_REQ,
        AR_URI_PUSH_STATE = EPlayerServiceUriType.ePUT_AUDIO_STREAM_PUSH_STATUS_REQ,
    }

    /// <summary>
    /// PipeProtocol.iUri of the player's notices (values guessed).
    /// </summary>
    internal enum UriCmd
    {
        URI_EV_CLOUD_STREAM_RECVBUF = 1,
    }

    internal enum VSdkParaEvType
    {
        _NOTIFY_CLOUD_STREAM_TASK_RSP = 2,
    }
}
