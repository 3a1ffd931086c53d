using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BelvaTra.Log;
using BelvaTra.MsgBox.Interface;

namespace BelvaTra.MsgBox
{
    /// <summary>
    /// Message boxes and toasts, shown by the plug-in UsingMsgBox loads from the program's folder.
    /// Before that, or without it, a box is only logged.
    /// </summary>
    public static class MsgBoxService
    {
        private const string AgentDll = "BelvaTra.MsgBoxAgent.dll";
        private static IMsgBox _msgBox;
        internal static INewMsgBox NewMsgBox;

        public static void UsingMsgBox()
        {
            try
            {
                var types = Assembly.LoadFrom(Path.Combine(FXService.GetInstallDir(), AgentDll)).GetTypes();
                _msgBox = Create<IMsgBox>(types);
                NewMsgBox = Create<INewMsgBox>(types);
            }
            catch (Exception ex)
            {
                LogUtils.Error("MsgBox", "UsingMsgBox error: " + ex.Message);
            }
        }

        private static T Create<T>(Type[] types) where T : class
        {
            Type type = types.FirstOrDefault(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t));
            return type == null ? null : (T)Activator.CreateInstance(type);
        }

        private static bool Ready(object box, string text)
        {
            if (box == null)
                LogUtils.Error("MsgBox", "no message box, dropped: " + text);
            return box != null;
        }

        public static void ShowAsync(MsgBoxOption option)
        {
            if (Ready(_msgBox, option?.MsgText))
                _msgBox.ShowAsync(option);
        }

        /// <summary>Returns when the box is closed; option.Act has then had the answer.</summary>
        public static void ShowSync(MsgBoxOption option)
        {
            if (Ready(_msgBox, option?.MsgText))
                _msgBox.ShowSync(option);
        }

        public static void ShowCrossAsync(MsgBoxOption option, IntPtr hwndOwner)
        {
            if (Ready(_msgBox, option?.MsgText))
                _msgBox.ShowCrossAsync(option, hwndOwner);
        }

        public static void ShowToast(ToastOption option)
        {
            if (Ready(_msgBox, option?.ToastText))
                _msgBox.ShowToast(option);
        }
    }

    public static class NewMessageBoxService
    {
        /// <summary>The pressed button (with Check if ticked); Unknown when no box could show.</summary>
        public static NewMsgBoxOption.BtnType ShowSync(NewMsgBoxOption option)
        {
            var box = MsgBoxService.NewMsgBox;
            if (box == null)
            {
                LogUtils.Error("MsgBox", "no message box, dropped: " + option?.Content);
                return NewMsgBoxOption.BtnType.Unknown;
            }
            return box.ShowSync(option);
        }

        public static void ShowAsync(NewMsgBoxOption option, Action<NewMsgBoxOption.BtnType> callback)
        {
            var box = MsgBoxService.NewMsgBox;
            if (box == null)
            {
                LogUtils.Error("MsgBox", "no message box, dropped: " + option?.Content);
                return;
            }
            box.ShowAsync(option, callback);
        }
    }
}
