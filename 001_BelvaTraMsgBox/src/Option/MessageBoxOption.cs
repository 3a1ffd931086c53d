using System.Windows;

namespace BelvaTra.MsgBox.Option
{
    public enum BoxIconType
    {
        Success,
        Notice,
        Warning,
        // 085's dialogs name these icons too.
        Error,
        Right,
        Question,
        // The Module generation's anchor view shows the server's message with it; no icon is
        // loaded for it.
        Info
    }

    public class MessageBoxOption
    {
        public string MsgText { get; set; } = "";
        public string TitleText { get; set; } = "提示";
        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";
        /// <summary>
        /// Defaults to Success, the first enum member.
        /// </summary>
        public BoxIconType IconType { get; set; }
        public bool IconVisible { get; set; } = true;
        /// <summary>
        /// A public field, not a property, so it cannot be data-bound. When false, Owner is left
        /// unset and pWnd is ignored.
        /// </summary>
        public bool HasOwner = true;
        public int TextLineHeight { get; set; }

        /// <summary>
        /// 模态对话框的open window,pWnd为空时，父窗口默为Application.Current.MainWindow
        /// </summary>
        public Window pWnd;
        public System.Action<bool> act { get; set; }
    }

    public class MessageBoxTimeOutOption : MessageBoxOption
    {
        /// <summary>
        /// 消息框显示时间，如果未0，不设置超时
        /// </summary>
        public int iTimeOut { get; set; }
        /// <summary>
        /// 是否显示新窗口的弹框
        /// </summary>
        public bool bShowNewWnd { get; set; }

        /// <summary>
        /// Hides the base act: code that holds this object as MessageBoxOption sees the bool
        /// callback, which the timeout path never invokes.
        /// </summary>
        public new System.Action<int> act { get; set; }
    }

    public class MessageBoxOnceOption
    {
        public string MsgText { get; set; } = "";
        public System.Action<bool> act { get; set; }
    }

    public class MessageBoxOnceExOption
    {
        public string MsgText { get; set; } = "";
        public System.Action<int> act { get; set; }
    }
}
