namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// The names the chat's report events go under (WelriTo.ReportEventWithPropParam).
    /// </summary>
    public static class WelritoEventCode
    {
        public const string click_user_popup = "click/user_popup";
    }

    public static class WelritoEventName
    {
        public const string click_user_popup = "用户卡片点击";
    }

    public static class WelritoEventProp
    {
        public const string anchor_uid = "anchor_uid";
    }

    public static class WelritoEventPages
    {
        public const string LivingRoom = "直播间";
        public const string LivingRoom_8 = "用户卡片";
    }
}
