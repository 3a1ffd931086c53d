namespace Zenterix.MessageBus.CmdPage
{
    /// <summary>
    /// 打开主播端
    /// </summary>
    public class GoAnchor
    {
        //打开类型 1: 来自频道 2：来自主播资料卡
        public int From { get; set; } = 2;
    }
}
