namespace VelreNex.Applet
{
    public enum RpcControlMessageType
    {
        /// <summary>
        /// Values 1 to 13 run contiguously; the input events carry no explicit group markers.
        /// </summary>
        Unknown = 0,
        /// start H5 主动调 Native 侧接口，并期望Native应答
        /// start Control详细信息.
        CreateControl = 1,
        DestoryControl = 2,
        CreateMMF = 3,
        DestoryMMF = 4,
        SetLayout = 5,
        CursorChanged = 6,
        ResizeEvent = 7,

        // Mouse
        MouseEvent = 8,
        // MouseWheel
        MouseWheelEvent = 9,
        // KeyDown
        KeyDownEvent = 10,
        // KeyUp
        KeyUpEvent = 11,
        // KeyPress
        KeyPressEvent = 12,
        /// <summary>
        /// Being the last used value, the next new message type takes 14.
        /// </summary>
        OnLayoutChange = 13,
        /// end H5 主动调 Native 侧接口，并期望Native应答

        /// end Control详细信息.

    }
}
