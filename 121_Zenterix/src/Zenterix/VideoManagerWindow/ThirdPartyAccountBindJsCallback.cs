/*
 * An object handed to an embedded web page so page script can report a successful third-party
 * account binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI;
using System.Windows.Threading;
using Zenterix.VideoManagerWindow.ViewModel;

using Wup;
using System.Runtime.InteropServices;
using System.Timers;
using BelvaTra.MsgBox;
using static Zenterix.VideoManagerWindow.Model.VideoNetService;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// ComVisible is needed for the WebBrowser control to expose this object to script through
    /// ObjectForScripting. Page script calls HYUDBMSDKThirdBind by name, so renaming the method
    /// breaks the callback.
    /// </summary>
    [ComVisibleAttribute(true)]
    public class ThirdPartyAccountBindJsCallback : Object
    {
        public Action<string> EventBindAccountSuccess;
        public void HYUDBMSDKThirdBind(string type)
        {
            try
            {
                if (EventBindAccountSuccess != null)
                {
                    EventBindAccountSuccess(type);
                }
            }
            catch { }
        }
    }
}
