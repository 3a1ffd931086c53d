using ZENTERIX;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows.Threading;
using Zenterix.MessageBus;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    /// <summary>
    /// A value type, copied on assignment. Its default has IsText false and both strings null.
    /// </summary>
    public struct StructContent
    {
        /// <summary>
        /// 是否为文本：文本才检查艾特列表
        /// </summary>
        public bool IsText { get; set; } //是否为文本

        /// <summary>
        /// 发送文本
        /// </summary>
        public string sContent { get; set; }

        /// <summary>
        /// 表情
        /// </summary>
        public string sEmoji { get; set; }

    }//end of class struct

}
