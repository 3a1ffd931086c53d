/*
 * Shows message boxes through a lazily created shared MessageBox instance, which hands an options
 * object to MessageBoxVM.Instance.ShowMsgBox. ShowAsync queues that call on the application
 * dispatcher and returns at once, while ShowSync makes the call directly on the caller's thread.
 * Both methods swallow every exception, so callers get no error back.
 */
using System;
using System.Windows;
using ZENROLIX.MsgBox.ViewModel;

namespace ZENROLIX.MsgBox
{
    public class MessageBox
    {
        static Lazy<MessageBox> lazyVM = new Lazy<MessageBox>(() => { return new MessageBox(); });
        public static MessageBox Instance
        {
            get { return lazyVM.Value; }
        }

        public void ShowAsync(MsgBoxOption option)
        {
            try
            {
                // The try covers only the queuing step, for example when no current Application
                // exists; failures inside the queued call are caught by ShowSync itself.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    ShowSync(option);
                });
            }
            catch
            {

            }
        }

        public void ShowSync(MsgBoxOption option)
        {
            try
            {
                MessageBoxVM.Instance.ShowMsgBox(option);
            }
            catch
            {

            }
        }


    }

    public class MsgBoxOption
    {
        public string MsgText { get; set; } = "";

        public string TitleText { get; set; } = "提示";

        public int TimeOut { get; set; }    //< 消息过期时间 0表示不过期
        public bool CancelVisible { get; set; } = true;
        public bool OkVisible { get; set; } = true;

        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";

        public bool ShowOnce { get; set; }  //只弹一次，下次打开还弹，不在出现勾选框

        public IconType Icon { get; set; }    //消息图标样式
        public bool IconVisible { get; set; } = true;     //消息图标是否可见
        public double TextLineHeight { get; set; } = double.NaN;    // 纯数字，文本行距,不指定默认15
        /// <summary>
        /// ParentWnd is a public field, not a property, so WPF data binding cannot target it.
        /// </summary>
        public Window ParentWnd;

        public bool CheckboxVisible { get; set; }

        // 回调通知Act(),除了取消按钮后续点击操作
        // bool checkState 表示check状态 true表示选中
        public Action<bool> Act { get; set; }
    }
}
