/*
 * Fans-group task ids and badge notice visibility, where UnVisible is 0 and Visible is 1.
 */
namespace Zenterix.ChatView.Module.FansGroup.Model
{
    /// <summary>
    /// Ids are explicit and have gaps. Members without a value count up from the last explicit one:
    /// 90-92, 101-103, 151-152 and 200-205, so E_FGUSERTASK_AUTO_SENDGIFT is 205.
    /// </summary>
    public enum EFGUserTaskId : int
    {
        E_FGUSERTASK_LIMITEDTIMEAC80 = 80,
        E_FGUSERTASK_LIMITEDTIMEAC90 = 90,
        E_FGUSERTASK_LIMITEDTIMEAC91,
        E_FGUSERTASK_LIMITEDTIMEAC92,
        E_FGUSERTASK_GIFTVALUE101 = 101,
        E_FGUSERTASK_GIFTVALUE102,
        E_FGUSERTASK_GIFTVALUE103,
        E_FGUSERTASK_ONTVONCEDAY = 121,
        E_FGUSERTASK_EMOJIONCEDAY = 151,
        E_FGUSERTASK_EMOJIOPEN,
        E_FGUSERTASK_TIETIEOPEN = 200,
        E_FGUSERTASK_SUPERFANSOPEN,
        E_FGUSERTASK_GUARDIANOPEN,
        E_FGUSERTASK_ITEMEMOJI,
        E_FGUSERTASK_ITEMFANSSCORE,
        E_FGUSERTASK_AUTO_SENDGIFT
    }
    public enum FANSBADGE_STATUS : int
    {
        FansBadge_Notice_UnVisible,
        FansBadge_Notice_Visible
    }
}
