namespace Zenterix.MessageBus.CmdJiaoYou
{
    public enum NoticeType
    {
        Notice_IsPlayGameAnchorNotice,
        Notice_AnchorHaveWsGameInfoNotice
    }

    public class HomePageNotice
    {
        /// <summary>
        /// eType defaults to Notice_IsPlayGameAnchorNotice (0); obj is untyped and needs a cast.
        /// </summary>
        public NoticeType eType { get; set; }
        public object obj { get; set; }
    }
}
