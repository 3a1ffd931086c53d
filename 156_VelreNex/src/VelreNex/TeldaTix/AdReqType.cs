namespace VelreNex.TeldaTix
{
    /// <summary>
    /// 5.3续版广告：房间内广告、 房间外banner广告、视频流广告
    /// </summary>
    public enum AdReqType
    {
        /// <summary>
        /// None is -1, so default(AdReqType) is Room, not None.
        /// </summary>
        None = -1,
        Room = 0, // 房间内
        OutRoom = 1,// 房间外
        Video = 2,// 视频流
    }
}
