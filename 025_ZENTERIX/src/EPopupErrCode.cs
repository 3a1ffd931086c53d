/*
 * Popup operation results: -1 unknown, 0 success, positive values name failures.
 */
namespace ZENTERIX
{
    public enum EPopupErrCode
    {
        PopupUnknown = -1, //unknown
        PopupOK = 0, //操作成功
        PopupTooMany = 1,
        PopupParamErr = 2, //参数出错
        PopupNameFilter = 3,
        PopupFetchSubscribe = 4, //拉取订阅关系出错
    };
}
