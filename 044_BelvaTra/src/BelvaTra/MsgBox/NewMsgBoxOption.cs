using System;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.MsgBox
{
    /// <summary>
    /// A box of the newer style. BtnTypeType says which buttons show; the result says which was
    /// pressed, with Check added when the check box was ticked.
    /// </summary>
    public class NewMsgBoxOption
    {
        /// <summary>The names of all generations of callers are kept as aliases.</summary>
        [Flags]
        public enum BtnType
        {
            Unknown = 0,
            Confirm = 1,
            Cancel = 2,
            Check = 4,
            Close = 8,
            OK = Confirm,
            OnlyOKBtn = Confirm,
            ConfirmOnly = Confirm,
            LeftConfirm = Confirm,
            RightConfirm = Confirm,
            RightClose = Close,
            CheckboxSelectd = Check,
            HaveCancelBut = Confirm | Cancel,
            LeftCancel = Confirm | Cancel,
        }

        public enum TitleState
        {
            Normal = 0,
            normal = Normal,
            Title = Normal,
            Info = Normal,
            Success = 1,
            success = Success,
            Warn = 2,
            Warning = Warn,
            Err = 3,
            Error = Err,
            failure = Err,
        }

        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public TitleState State { get; set; }
        public BtnType BtnTypeType { get; set; } = BtnType.Confirm | BtnType.Cancel;
        public string ConfirmBtnText { get; set; } = "确定";
        public string CancelBtnText { get; set; } = "取消";
        public string CheckBoxText { get; set; }
        public bool IsCheck { get; set; }
        /// <summary>Null keeps the button's own colours.</summary>
        public Brush ConfirmBackground { get; set; }
        public Brush ConfirmForeground { get; set; }
        public Window ParentWnd { get; set; }
    }
}
