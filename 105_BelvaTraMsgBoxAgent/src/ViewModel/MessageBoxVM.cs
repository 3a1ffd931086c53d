/*
 * Holds the state of the classic message box as a shared singleton and drives both the modal
 * dialog and the toasts. ShowMsgBox and ShowCorssMsgBox reset the properties and copy the option
 * into them. They then create a MessageBoxWnd that uses the singleton as its DataContext, block
 * until it closes, and pass the result to the option's Act callback. The msgBox field lets only
 * one dialog exist at a time. ShowToast keeps one ToastWindow and replaces it once it has closed.
 */
using System;
using System.Windows;
using BelvaTra.UI;
using BelvaTra.MsgBox;
using BelvaTra.UI.Wnd;
using BelvaTra.Log;
// ReSharper disable InconsistentlySynchronizedField

namespace BelvaTra.MsgBoxAgent.ViewModel
{
    class MessageBoxVM : ViewModelBase
    {
        /// <summary>
        /// Built with the public parameterless constructor on the first read of Instance.
        /// </summary>
        static Lazy<MessageBoxVM> lzInatance = new Lazy<MessageBoxVM>();
        private bool _bCancelVisible = true;
        private bool _bOkVisible = true;
        private IconType _tipsType;
        private bool _bCheckboxVisible = false;
        private string _sContentText = "";
        /// <summary>
        /// These initial texts hold only until the first dialog, since ResetMsgBox sets every
        /// string to empty and UpdateUI then replaces them from the option.
        /// </summary>
        private string _sOkText = "确定";
        private string _sCancelText = "取消";
        private string _sTitleText = "提示";
        private bool _bIconVisible = true;
        private double _dTextLineHeight = double.NaN;

        /// <summary>
        /// Non-null while a dialog is open; a second request arriving then is dropped without
        /// showing anything or calling its Act.
        /// </summary>
        private MessageBoxWnd msgBox;

        public IconType tipsType
        {
            get => _tipsType;
            set
            {
                this.Set(nameof(tipsType), ref _tipsType, value);
            }
        }
        public bool bCancelVisible
        {
            get { return _bCancelVisible; }
            set
            {
                this.Set(nameof(bCancelVisible), ref _bCancelVisible, value);
            }
        }
        public bool bOkVisible
        {
            get { return _bOkVisible; }
            set
            {
                this.Set(nameof(bOkVisible), ref _bOkVisible, value);
            }
        }
        public bool bCheckboxVisible
        {
            get { return _bCheckboxVisible; }
            set
            {
                this.Set(nameof(bCheckboxVisible), ref _bCheckboxVisible, value);
            }
        }
        public string sContentText
        {
            get { return _sContentText; }
            set
            {
                this.Set(nameof(sContentText), ref _sContentText, value);
            }
        }
        public string sOkText
        {
            get { return _sOkText; }
            set
            {
                this.Set(nameof(sOkText), ref _sOkText, value);
            }
        }
        public string sCancelText
        {
            get { return _sCancelText; }
            set
            {
                this.Set(nameof(sCancelText), ref _sCancelText, value);
            }
        }
        public string sTitleText
        {
            get { return _sTitleText; }
            set
            {
                this.Set(nameof(sTitleText), ref _sTitleText, value);
            }
        }
        public bool bIconVisible
        {
            get { return _bIconVisible; }
            set
            {
                this.Set(nameof(bIconVisible), ref _bIconVisible, value);
            }
        }
        /// <summary>
        /// 弹窗上面显示文本行高
        /// </summary>
        public double dTextLineHeight
        {
            get => _dTextLineHeight;
            set
            {
                Set(nameof(dTextLineHeight), ref _dTextLineHeight, value);
            }
        }
        public static MessageBoxVM Instance
        {
            get
            {
                return lzInatance.Value;
            }
        }
        public MessageBoxVM()
        {
        }

        /// <summary>
        /// Returns every bound property to a neutral value before UpdateUI fills them from the
        /// option.
        /// </summary>
        private void ResetMsgBox()
        {
            tipsType = IconType.Info;
            bCancelVisible = true;
            bOkVisible = true;
            bCheckboxVisible = false;
            sContentText = "";
            sOkText = "";
            sCancelText = "";
            sTitleText = "";
            bIconVisible = true;
            dTextLineHeight = Double.NaN;
        }
        public void ShowMsgBox(MsgBoxOption option)
        {
            // An empty message shows nothing and does not call Act.
            if (null == option || option.MsgText.Length == 0)
            {
                return;
            }

            if (null == msgBox)
            {
                ResetMsgBox();
                msgBox = new MessageBoxWnd();
                UpdateUI(option);
                // Blocks until the dialog closes; the callback then runs and the slot is freed for
                // the next dialog, even if ShowWnd or Act throws.
                try
                {
                    bool bOk = msgBox.ShowWnd(option);
                    option.Act?.Invoke(bOk);
                }
                finally
                {
                    msgBox = null;
                }
            }
        }
        /// <summary>
        /// Follows the same flow as ShowMsgBox, but the owner is a native window handle and
        /// exceptions are logged instead of propagating.
        /// </summary>
        public void ShowCorssMsgBox(MsgBoxOption option,IntPtr hwndOwner)
        {
            try
            {
                if (null == option || option.MsgText.Length == 0)
                {
                    return;
                }

                if (null == msgBox)
                {
                    ResetMsgBox();
                    msgBox = new MessageBoxWnd();
                    UpdateUI(option);
                    try
                    {
                        bool bOk= msgBox.ShowWndByHandle(option,hwndOwner);
                        option.Act?.Invoke(bOk);
                    }
                    finally
                    {
                        msgBox = null;
                    }
                }
            }
            catch(Exception er)
            {
                LogUtils.Error("MsgBox", er.Message);
            }
        }
        /// <summary>
        /// Copies every displayed field from the option, and the window reads them through its
        /// DataContext.
        /// </summary>
        private void UpdateUI(MsgBoxOption option)
        {
            bCancelVisible = option.CancelVisible;
            bOkVisible = option.OkVisible;
            bCheckboxVisible = option.CheckboxVisible;
            sContentText = option.MsgText;
            sOkText = option.OkContent;
            sCancelText = option.CancelContent;
            sTitleText = option.TitleText;
            bIconVisible = option.IconVisible;
            tipsType = option.Icon;
            dTextLineHeight = option.TextLineHeight;
        }

        /// <summary>
        /// Kept across calls so that a toast shown while another is visible updates that window
        /// instead of stacking a second one.
        /// </summary>
        private ToastWindow _toastWindow;
        public void ShowToast(ToastOption option)
        {
            try
            {
                if (_toastWindow == null)
                {
                    _toastWindow = new ToastWindow();
                    _toastWindow.ShowToast(option);
                }
                else
                {
                    // A WPF window cannot be shown again after it has closed, so a closed window
                    // is replaced with a new instance.
                    if (_toastWindow.IsClosed)
                    {
                        _toastWindow = new ToastWindow();
                    }

                    _toastWindow.ShowToast(option);
                }
            }
            catch (Exception er)
            {
                LogUtils.Error("MsgBox", er.Message);
            }
        }
    }
}
