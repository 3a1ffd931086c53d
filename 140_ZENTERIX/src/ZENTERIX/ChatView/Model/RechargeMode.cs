namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// ShowRecharge.iMode: the window the recharge module opens (2 the noble page, as 126 numbers them).
    /// </summary>
    public enum RechargeMode
    {
        MODE_NOBLE4MEMBER = 2
    }

    /// <summary>
    /// ShowRecharge.iType: the page of that window; 3 is the value ShowRecharge starts with.
    /// </summary>
    public enum RechargeType
    {
        CHANNEL_QQPAY = 3
    }
}
