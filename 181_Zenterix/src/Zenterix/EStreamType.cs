namespace ZENTERIX
{
    /// <summary>
    /// Sparse codes: 2, 9 to 14 and 19 are unassigned, so check with Enum.IsDefined before relying
    /// on a cast value.
    /// </summary>
    public enum EStreamType
    {
        ST_YY_UDP = 0,      //YY-UDP
        ST_WS_RTMP = 1, 	//wangsu-rtmp
        ST_AL_RTMP = 3,     //aliyun-rtmp
        ST_YY_RTMP = 4, 	//YY-rtmp
        ST_ZENTERIX_UDP = 5,	//zenterix-udp
        ST_TX_RTMP = 6,     //tencent-rtmp
        ST_XY_RTMP = 7,     //xingyun-rtmp
        ST_JS_RTMP = 8,     //jinshan-rtmp
        ST_ZENTERIX_RTMP = 15,      //zenterix-rtmp
        ST_HW_RTMP = 16,    //huawei-rtmp
        ST_BD_RTMP = 17,    //baidu-rtmp
        ST_WS2_RTMP = 18,   //wangsu2-rtmp
        ST_SW_RTMP = 20     //firstcdn-rtmp
    }
}
