namespace VelreNex.Applet
{
/// <summary>
/// RpcControlMessageType
/// </summary>
public enum RpcControlMessageType :int 
{
    /// <summary>
    /// Unknown = 0
    /// </summary>
    Unknown = 0, 
    /// <summary>
    /// CreateControl = 1
    /// </summary>
    CreateControl = 1, 
    /// <summary>
    /// DestoryControl = 2
    /// </summary>
    DestoryControl = 2, 
    /// <summary>
    /// CreateMMF = 3
    /// </summary>
    CreateMMF = 3, 
    /// <summary>
    /// DestoryMMF = 4
    /// </summary>
    DestoryMMF = 4, 
    /// <summary>
    /// SetLayout = 5
    /// </summary>
    SetLayout = 5, 
    /// <summary>
    /// CursorChanged = 6
    /// </summary>
    CursorChanged = 6, 
    /// <summary>
    /// ResizeEvent = 7
    /// </summary>
    ResizeEvent = 7, 
    /// <summary>
    /// MouseEvent = 8
    /// </summary>
    MouseEvent = 8, 
    /// <summary>
    /// MouseWheelEvent = 9
    /// </summary>
    MouseWheelEvent = 9, 
    /// <summary>
    /// KeyDownEvent = 10
    /// </summary>
    KeyDownEvent = 10, 
    /// <summary>
    /// KeyUpEvent = 11
    /// </summary>
    KeyUpEvent = 11, 
    /// <summary>
    /// KeyPressEvent = 12
    /// </summary>
    KeyPressEvent = 12, 
    /// <summary>
    /// OnLayoutChange = 13
    /// </summary>
    OnLayoutChange = 13, 
}


}
