/*
 * Declares a WPF window whose code-behind only loads its markup, plus a static P/Invoke binding to
 * the native library "inputsdk.dll". Its entry points cover SDK and hook setup and teardown,
 * registering an input callback, local cursor settings, window focus, relative mouse mode, cloud
 * cursor data, IME control and video and window positions. Every import is declared stdcall, while
 * the callback delegate is marshalled as cdecl. Three integer status values are declared next to
 * the imports.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using Zenterix.CloudGame.Utility;
using WinInterop = System.Windows.Interop;
using SysWin = System.Windows;

namespace Zenterix.CloudGame.Module.GamePlayer
{
    public partial class GamePlayerWnd : Window
    {
        public GamePlayerWnd()
        {
            this.InitializeComponent();
        }
    }

    internal class InputWrapper
    {
        /// <summary>
        /// The native side only holds a function pointer, so the caller must keep the delegate
        /// instance referenced for as long as the library may call it. Otherwise the garbage
        /// collector can collect it and the pointer goes stale.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void SendMouseInfoEventHandler(IntPtr contentPtr, int length);

        /// <summary>
        /// Named status codes 0, 1 and 2. They are static readonly fields rather than const, so
        /// they are read at run time instead of being inlined into callers.
        /// </summary>
        public static readonly int CallResult_OK = 0;
        public static readonly int CallResult_Error = 1;
        public static readonly int CallResult_Repeat = 2;
        /// <summary>
        /// Windows resolves the library with its normal DLL search order on the first call to any
        /// import. A missing file shows up as a DllNotFoundException at that call, not at startup.
        /// </summary>
        private const string input_sdk = "inputsdk.dll";

        /// <summary>
        /// Without a MarshalAs attribute, bool parameters marshal as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitSdk")]
        internal static extern int InputWrapper_Init(bool bShowDebugInfo);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "UnInitSdk")]
        internal static extern int InputWrapper_UnInit();

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitHook")]
        internal static extern int InputWrapper_InitHook(IntPtr hWnd);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "UnInitHook")]
        internal static extern int InputWrapper_UnInitHook();

        /// <summary>
        /// The delegate passed here falls under the lifetime rule for SendMouseInfoEventHandler.
        /// </summary>
        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "RegInputRecvCbFunc")]
        internal static extern int InputWrapper_SetSendMouseInfoCallback(SendMouseInfoEventHandler e);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConfigLocalCursor")]
        internal static extern int InputWrapper_ConfigLocalCursor(bool bShowCursor, bool bCursorMoveLimit);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "ResetLocalKeyState")]
        internal static extern int InputWrapper_ResetLocalKeyState(int vKey, bool bNeedState);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "OnWindowActive")]
        internal static extern int InputWrapper_SetWindowActiveState(bool bActived);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "UseMouseRelativeMode")]
        internal static extern int InputWrapper_SetMouseRelativeMode(bool bRelative);

        /// <summary>
        /// The data pointer and len describe a caller-owned buffer that must stay valid for the
        /// duration of the call.
        /// </summary>
        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "UpdateCloudCursorData")]
        internal static extern int InputWrapper_UpdateCloudCursorData(IntPtr data, int len);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "DisabledIME")]
        internal static extern void InputWrapper_DisabledIME(IntPtr hWnd);

        /// <summary>
        /// The coordinates are uint, so a negative int cast to them wraps to a large value rather
        /// than failing.
        /// </summary>
        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "SetVideoPos")]
        internal static extern void InputWrapper_SetVideoPos(uint left, uint top, uint width, uint height);

        [DllImport(input_sdk, CallingConvention = CallingConvention.StdCall, EntryPoint = "SetWndPos")]
        internal static extern void InputWrapper_SetWndPos(uint left, uint top);
    }
}
