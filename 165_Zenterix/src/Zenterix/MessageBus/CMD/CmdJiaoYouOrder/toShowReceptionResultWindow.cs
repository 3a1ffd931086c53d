/*
 * Empty marker command inside a region; it carries no data at all.
 */
using System.Windows;

namespace Zenterix.MessageBus.CMD.CmdJiaoYouOrder
{
    #region 接单结果页面
    public class toShowReceptionResultWindow
    {
    }
    #endregion
}
