namespace VelreNex.TeldaTix
{
    //广告请求方式
    public enum AdReqType
    {
        None = -1,
        /// <summary>
        /// Requested from inside a room.
        /// </summary>
        Room = 0,  //房间内请求
        /// <summary>
        /// Requested from outside a room.
        /// </summary>
        OutRoom = 1,  //房间外请求
        Video = 2, //视频切片请求
        Reward = 3,
        /// <summary>
        /// Requested when the stream goes offline.
        /// </summary>
        Offline = 4 //下播请求
    }
}
