/*
 * Shared view model behind the app's message box. ShowMsgBox resets the bound fields, copies the
 * option into them through UpdateUI, then opens a MessageBoxWnd and waits for ShowWnd to return.
 * The boolean result is passed to the option's callback. Only one box can be open through this
 * instance: while msgBox is set, later calls return without showing anything. The finally block
 * clears it whether the window returns or throws.
 */
using System;

namespace ZENROLIX.MsgBox.ViewModel
{
    class MessageBoxVM : ViewModelBase
    {
        private IconType _tipsType;
        public IconType tipsType { get => _tipsType; set => this.Set("tipsType", ref _tipsType, value); }
        private bool _bCheckboxVisible = false;
        public bool bCancelVisible { get => _bCancelVisible; set => this.Set("bCancelVisible", ref _bCancelVisible, value); }
        public bool bOkVisible { get => _bOkVisible; set => this.Set("bOkVisible", ref _bOkVisible, value); }
        public bool bCheckboxVisible { get => _bCheckboxVisible; set => this.Set("bCheckboxVisible", ref _bCheckboxVisible, value); }

        public string sContentText { get => _sContentText; set => this.Set("sContentText", ref _sContentText, value); }
        public string sOkText { get => _sOkText; set => this.Set("sOkText", ref _sOkText, value); }
        public string sCancelText { get => _sCancelText; set => this.Set("sCancelText", ref _sCancelText, value); }
        public string sTitleText { get => _sTitleText; set => this.Set("sTitleText", ref _sTitleText, value); }

        public bool bIconVisible { get => _bIconVisible; set => this.Set("bIconVisible", ref _bIconVisible, value); }
        public double dTextLineHeight { get => _dTextLineHeight; set => this.Set("dTextLineHeight", ref _dTextLineHeight, value); }
        private bool _bCancelVisible = true;
        private bool _bOkVisible = true;
        private string _sContentText = "";
        private string _sOkText = "确定";
        private string _sCancelText = "取消";
        private string _sTitleText = "提示";
        private bool _bIconVisible = true;
        private double _dTextLineHeight = double.NaN;
        /// <summary>
        /// The parameterless Lazy constructor creates the single instance on first access to
        /// Instance.
        /// </summary>
        static private Lazy<MessageBoxVM> lzInatance = new Lazy<MessageBoxVM>();

        public static MessageBoxVM Instance => lzInatance.Value;

        private MessageBoxWnd msgBox = null;
        /// <summary>
        /// ResetMsgBox blanks the captions, so the "确定"/"取消"/"提示" initializers only hold until the
        /// first ShowMsgBox; after that every text comes from the option through UpdateUI.
        /// </summary>
        private void ResetMsgBox()
        {
            tipsType = IconType.Information;
            bCancelVisible = true;
            bOkVisible = true;
            bCheckboxVisible = false;

            sContentText = "";
            sOkText = "";
            sCancelText = "";
            sTitleText = "";

            bIconVisible = true;
            dTextLineHeight = double.NaN;
        }
        public void ShowMsgBox(MsgBoxOption option)
        {
            // Nothing is shown and Act is never called when the option is null or its message is
            // empty.
            if(option == null || option.MsgText.Length == 0)
            {
                return;
            }
            if (msgBox == null)
            {
                ResetMsgBox();
                msgBox = new MessageBoxWnd();
                UpdateUI(option);
                try
                {
                    // ShowWnd's result is cast to bool, so a null result throws here; msgBox is
                    // still cleared below.
                    bool ret = (bool)msgBox.ShowWnd(option);
                    // Act runs while msgBox is still set, so a ShowMsgBox call made from inside
                    // the callback is dropped.
                    if(option.Act!= null)
                    {
                        option.Act(ret);
                    }
                }
                finally
                {
                    msgBox = null;
                }
            }
        }
        /// <summary>
        /// Copies every displayed setting from the option; each assignment goes through Set so the
        /// open window's bindings update.
        /// </summary>
        void UpdateUI(MsgBoxOption option)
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
    }
}
