namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 搜索
    /// </summary>
    public class GoSearch
    {
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string sSearchKey { get; set; }
    }
}
