namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class HomePageNotice
    {
        /// <summary>
        /// eType defaults to cmdNone (0); obj is untyped and needs a cast.
        /// </summary>
        public NoticeType eType { get; set; }
        public object obj { get; set; }
    }
}
