/*
 * Type codes for messages passed between the client and a web page, plus a uint-backed
 * shared-message code for applying for the mic.
 */
namespace VelreNex.AudioRoom
{
    public enum SecPackType
    {
        kSecPackTypeUpdateUserId = 0, //更新UID，客户端-->网页
        kSecPackTypeAppCommonData = 1,// APP透传消息，客户端-->网页
        kSecPackTypeLogOut = 2, // 切换到匿名登录， 客户端-->网页
                                //************************
                                // 以下为私有化使用
                                //************************
        kSecDownloadRsp = 3, // 录播文件下载，沟通格式：{"type":<SecDownloadReq|SecDownloadRsp>,...}
        kSecPresenterVerifyUrl = 4, //客户端设置H5录播verify链接
        // Team-play player requests (149); values guessed.
        Team_Play_Start_Play_Req = 5,
        Team_Play_Stop_Play_Req = 6,
        Team_Play_Change_Size_Req = 7,
        /// <summary>
        /// StartPlay3, StopPlay3 and ModifyPlayerWnd3 follow the team-play requests as the next
        /// sequential values, 8 to 10.
        /// </summary>
        StartPlay3 = 8,
        StopPlay3 = 9,
        ModifyPlayerWnd3 = 10,
    };

    public enum SharedMessage : uint { kSharedMessage_ApplyMic = 0 };
}
