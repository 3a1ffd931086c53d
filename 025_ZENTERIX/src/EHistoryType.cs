/*
 * Cloud-match live history operations: fetch, upload and delete, numbered 0 to 2.
 */
namespace ZENTERIX
{
    public enum EHistoryType
    {
        LMHistoryReq = 0,//获取云匹配直播历史
        LMHistoryUpload = 1,//上传云匹配直播历史
        LMHistoryDelete = 2,//删除云匹配历史
    };
}
