/*
 * View model shared by every MessageBox through Instance. ShowMsgBox copies an option's texts and
 * button flags into bindable properties, opens a new modal MessageBox, and passes the button
 * result to the option's Act once the dialog closes. Only one dialog runs at a time.
 */
using BelvaTra.Log;
using BelvaTra.UI;

namespace PeldaVo.Base.Utility
{
    public class MessageBoxVM : ViewModelBase
    {
        private bool _bCancelVisible = true;
        private bool _bOkVisible = true;
        private string _sContentText = "";
        private string _sOkText = "确定";
        private string _sCancelText = "取消";
        private string _sTitleText = "提示";
        /// <summary>
        /// Non-null only while a dialog is open; a ShowMsgBox call during that time returns without
        /// showing anything or calling Act.
        /// </summary>
        MessageBox msgBox_;

        public bool bCancelVisible
        {
            get { return _bCancelVisible; }
            set { Set("bCancelVisible", ref _bCancelVisible, value); }
        }

        public bool bOkVisible
        {
            get { return _bOkVisible; }
            set { Set("bOkVisible", ref _bOkVisible, value); }
        }

        public string sContentText
        {
            get { return _sContentText; }
            set { Set("sContentText", ref _sContentText, value); }
        }

        public string sOkText
        {
            get { return _sOkText; }
            set { Set("sOkText", ref _sOkText, value); }
        }

        public string sCancelText
        {
            get { return _sCancelText; }
            set { Set("sCancelText", ref _sCancelText, value); }
        }

        public string sTitleText
        {
            get { return _sTitleText; }
            set { Set("sTitleText", ref _sTitleText, value); }
        }

        /// <summary>
        /// Clears the previous dialog's texts. UpdateUI then overwrites every one of them, so the
        /// field defaults apply only until the first dialog.
        /// </summary>
        private void ResetMsgBox()
        {
            bCancelVisible = true;
            bOkVisible = true;
            sContentText = "";
            sOkText = "";
            sCancelText = "";
            sTitleText = "";
        }

        public void ShowMsgBox(MsgBoxOption option)
        {
            // An option with empty MsgText is ignored, and its Act is not called.
            if (option == null || option.MsgText.Length == 0)
            {
                return;
            }
            if (msgBox_ == null)
            {
                ResetMsgBox();
                msgBox_ = new MessageBox()
                {
                    Topmost = option.Topmost
                };

                UpdateUI(option);

                // ShowWnd blocks until the dialog closes. The finally clears msgBox_ even if Act
                // throws, so the next call can open a dialog.
                try
                {
                    var res = msgBox_.ShowWnd(option);

                    option.Act?.Invoke(res);
                }
                finally
                {
                    msgBox_ = null;
                }
            }
        }

        private void UpdateUI(MsgBoxOption option)
        {
            bCancelVisible = option.CancelVisible;

            bOkVisible = option.OkVisible;

            sContentText = option.MsgText;

            sOkText = option.OkContent;

            sCancelText = option.CancelContent;

            sTitleText = option.TitleText;
        }

        public static MessageBoxVM Instance
        {
            get
            {
                return lzInatance.Value;
            }
        }

        /// <summary>
        /// Lazy without a factory builds the instance through the public parameterless constructor
        /// on first use.
        /// </summary>
        private static System.Lazy<MessageBoxVM> lzInatance = new System.Lazy<MessageBoxVM>();
    }
}
