/*
 * Implements IMsgBox by forwarding each request to the MessageBoxVM singleton, which owns the
 * actual windows. The async, cross and toast variants queue the work on the application dispatcher
 * and return at once. ShowSync runs on the calling thread and blocks until the dialog closes.
 * ShowAsync and ShowSync swallow exceptions, and ShowToast has no handler of its own.
 */
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Interface;
using BelvaTra.MsgBoxAgent.ViewModel;
using System;
using System.Windows;

namespace BelvaTra.MsgBoxAgent
{
    public class MessageBoxImpl : IMsgBox
    {
        public void ShowAsync(MsgBoxOption option)
        {
            try
            {
                Application.Current.Dispatcher.InvokeAsync(() => 
                    this.ShowSync(option));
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
            catch { }
        }

        public void ShowToast(ToastOption option)
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
                    MessageBoxVM.Instance.ShowToast(option));
        }

        public void ShowCrossAsync(MsgBoxOption option, IntPtr hwndCorssOwner)
        {
            try
            {
                Application.Current.Dispatcher.InvokeAsync(() =>
                    MessageBoxVM.Instance.ShowCorssMsgBox(option, hwndCorssOwner));
            }
            catch (Exception exception)
            {
            }
        }
    }
}
