namespace Zenterix.CloudGame.ViewModel.Model
{
    /// <summary>
    /// A system line of the live chat (LivePublicMsg.MsgType.Type_SysMessage).
    /// </summary>
    public class SystemMsgItem
    {
        public string sContent { get; set; }
    }
}
