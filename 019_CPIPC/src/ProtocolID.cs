/*
 * Command numbers counted from ePID_Begin, so ePID_Close is 1 and ePID_WindowSizeChanged is 15;
 * both processes must agree on each value, so existing ones must not shift.
 */
namespace CP.IPC
{
    public enum ProtocolID
    {
        ePID_Begin = 0,
        ePID_Close = ePID_Begin + 1,
        ePID_SendTsEvent = ePID_Begin + 2,
        ePID_SendFPSEvent = ePID_Begin + 3,
        ePID_UpdateResType = ePID_Begin + 4,
        ePID_VideoSizeChanged = ePID_Begin + 5,
        ePID_StartLiveStream = ePID_Begin + 6,
        ePID_EndLiveStream = ePID_Begin + 7,
        ePID_SetMicphoneStatus = ePID_Begin + 8,
        ePID_AudioDataChanged = ePID_Begin + 9,
        ePID_BitrateChanged = ePID_Begin + 10,
        ePID_VideoRequireAnIFrame = ePID_Begin + 11,
        ePID_UpdateAVConfig = ePID_Begin + 12,
        ePID_PlayEventNotice = ePID_Begin + 13,
        ePID_StartCallAPI = ePID_Begin + 14,
        ePID_WindowSizeChanged = ePID_Begin + 15,

        /// <summary>
        /// Takes 16, one past the last command, and stays so only while new ids are added above it.
        /// </summary>
        ePID_End,

        // The names the client (118's GamePlayerProxy) uses for the same ids.
        ePID_MINVALUE = ePID_Begin,
        ePID_MAXVALUE = ePID_End,
        /// <summary>
        /// Aliases share numbers, so a switch cannot list both names of one id, and ToString may
        /// print either name.
        /// </summary>
        ePID_UpdateTsEvent = ePID_SendTsEvent,
        ePID_UpdateFpsEvent = ePID_SendFPSEvent,

    }
}
