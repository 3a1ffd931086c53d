/*
 * Carries one flag telling whether the anchor is live.
 */
namespace Zenterix.MessageBus.CmdPage.Notice
{

    /// <summary>
    /// 主播是否开播
    /// </summary>
    public class AnchorLiving
    {
        public bool bAnchorLiving { get; set; }
    }
}
