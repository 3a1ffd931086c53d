namespace Zenterix.JiaoyouPage.ViewModel
{
    // The meeting actions the leave/cancel path sends as the request's action; the code gives no numbers.
    public enum EMeetingActionType
    {
        EMeetingActionType_DownSelf2 = 0,
        EMeetingActionType_CancelInviting = 1
    }

    // The subscribe and unsubscribe of the current room's status, sent as iSubscribeType.
    public enum EnSubscribeType
    {
        EN_Subscribe_Type_Current = 0,
        EN_Unsubscribe_Type_Current = 1
    }
}
