/*
 * Implements INewMsgBox by creating a fresh NewMessageBoxWnd for each request, owned by the
 * option's parent window or by the top window from FXService. ShowMessageBox blocks until the
 * dialog closes. The flags it recorded are then read, the owner link and resources are cleared,
 * and the result is returned or, in ShowAsync, passed to the callback on the dispatcher thread.
 */
using System;
using System.Windows;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Interface;
using BelvaTra.UI.Wnd;

namespace BelvaTra.MsgBoxAgent
{
    /// <summary>
    /// 新版弹窗
    /// </summary>
    public class NewMessageBoxImpl: INewMsgBox
    {
        public void ShowAsync(NewMsgBoxOption option, Action<NewMsgBoxOption.BtnType> callback)
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                NewMessageBoxWnd newMessageBox = new NewMessageBoxWnd();
                newMessageBox.Owner = option.ParentWnd ?? FXService.Instance.GetTopWnd();
                newMessageBox.ShowMessageBox(option);
                var curType = newMessageBox.ResultBtnType;
                newMessageBox.Owner = null;
                newMessageBox.Resources.Clear();
                callback?.Invoke(curType);
            });
        }

        public NewMsgBoxOption.BtnType ShowSync(NewMsgBoxOption option)
        {
            NewMessageBoxWnd newMessageBox = new NewMessageBoxWnd();
            newMessageBox.Owner = option.ParentWnd ?? FXService.Instance.GetTopWnd();
            newMessageBox.ShowMessageBox(option);
            var curType = newMessageBox.ResultBtnType;
            newMessageBox.Owner = null;
            newMessageBox.Resources.Clear();
            return curType;
        }
    }
}
