namespace VelreNex.AudioRoom
{
    /// <summary>
    /// The values 0 to 4 are explicit. This type is a different one from ZENTERIX.SecPackType.
    /// </summary>
    public enum SecPackType
    {
        //接收来自直播间的数据类型
        kSecPackTypeUpdateUserId = 0,       //推送当前直播间的userid
        kSecPackTypeAppCommonData = 0x1,    //推送数据
        kSecPackTypeLogOut = 0x2,
        kSecDownloadRsp = 0x3,              //推送下载内容
        //recv from jiaoyou page
        kSecPresenterVerifyUrl = 0x04,      //获取主播认证地址

    }
}
