using System;
using BelvaTra.MsgBox;

namespace Zenterix.OrderModule
{
    /// <summary>
    /// The buttons of an order box; the values are NewMsgBoxOption.BtnType's.
    /// </summary>
    [Flags]
    public enum BtnType
    {
        Unknown = 0,
        Confirm = 1,
        Cancel = 2
    }

    /// <summary>
    /// What an order box shows, and the native window it is owned by.
    /// </summary>
    public class MsgBoxInfo
    {
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public IntPtr OwnerHandle { get; set; }
        public BtnType BtnTypeType { get; set; } = BtnType.Confirm | BtnType.Cancel;
        public string ConfirmBtnText { get; set; } = "确定";
        public string CancelBtnText { get; set; } = "取消";
    }

    /// <summary>
    /// Shows an order box through the client's message box and returns the button pressed.
    /// </summary>
    public class MsgBoxWnd
    {
        public BtnType ShowMsgBox(MsgBoxInfo info)
        {
            var result = NewMessageBoxService.ShowSync(new NewMsgBoxOption
            {
                Title = info.Title,
                Content = info.Content,
                BtnTypeType = (NewMsgBoxOption.BtnType)info.BtnTypeType,
                ConfirmBtnText = info.ConfirmBtnText,
                CancelBtnText = info.CancelBtnText,
                ParentWnd = info.OwnerHandle.ToWindow()
            });
            return (BtnType)(result & (NewMsgBoxOption.BtnType.Confirm | NewMsgBoxOption.BtnType.Cancel));
        }
    }
}
