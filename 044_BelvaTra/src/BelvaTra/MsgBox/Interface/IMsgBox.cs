using System;

namespace BelvaTra.MsgBox.Interface
{
    /// <summary>The message box plug-in (BelvaTra.MsgBoxAgent.dll) that MsgBoxService shows through.</summary>
    public interface IMsgBox
    {
        void ShowAsync(MsgBoxOption option);
        void ShowSync(MsgBoxOption option);
        void ShowToast(ToastOption option);
        /// <summary>hwndCorssOwner may be a window of another process.</summary>
        void ShowCrossAsync(MsgBoxOption option, IntPtr hwndCorssOwner);
    }

    public interface INewMsgBox
    {
        void ShowAsync(NewMsgBoxOption option, Action<NewMsgBoxOption.BtnType> callback);
        NewMsgBoxOption.BtnType ShowSync(NewMsgBoxOption option);
    }
}
