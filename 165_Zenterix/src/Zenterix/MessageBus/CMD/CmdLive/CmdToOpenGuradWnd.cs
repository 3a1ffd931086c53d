/*
 * Two payloads, each holding only a long user ID, named for the guard window and gift sending.
 */
using System.Windows;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    /// <summary>
    /// 打开守护窗口
    /// </summary>
    
    public class toOpenGuradWnd
    {
        public long lUid { get; set; }
    }
    /// <summary>
    /// 打开送礼物窗口
    /// </summary>
    public class toSendGiftToAhchor
    {
        public long lUid { get; set; }
    }

}
