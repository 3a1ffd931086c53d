namespace QuaneRex
{
    // The frame and notice ids under the names the pipe code reads and writes them (kUri in
    // ProcessManager, eUriType and eUriPipeType in the pipe server): the same numbers as
    // kPipeProtocol and kProcessToClient.
    public enum kUri
    {
        kUriProcessToServerNotice = kPipeProtocol.kPackTypeProcessToServer,
        KUriTafReq = kPipeProtocol.kPackTypeTafReq,
    }

    public enum eUriPipeType
    {
        kClientToRender = kPipeProtocol.kPackTypeProcessToClient,
        kTafRsp = kPipeProtocol.kPackTypeTafRsp,
        kTafPush = kPipeProtocol.kPackTypeTafPush,
    }

    public enum eUriType
    {
        kWindowNotice = kProcessToClient.kSecPackTypeWindowNotice,
        kUriStreamInfo = kProcessToClient.kSecPackTypeStreamInfo,
        KUriStopNotice = kProcessToClient.kSecPackTypeStopNotice,
        kUriPauseNotice = kProcessToClient.kSecPackTypePauseNotice,
        kUriVolumeNotice = kProcessToClient.kSecPackTypeVolumeNotice,
        kUriExperimentInfo = kProcessToClient.kSecPackTypeExperimentInfoNotice,
    }
}
