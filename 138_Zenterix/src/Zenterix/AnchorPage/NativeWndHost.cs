#pragma warning disable IDE1006
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Zenterix.AnchorPage
{
    /// <summary>
    /// Hosts a plain Win32 child window inside WPF, filled with a background brush that matches the
    /// current skin.
    /// </summary>
    public class NativeWndHost : System.Windows.Interop.HwndHost
    {
        /// <summary>
        /// Handle Dependency Property of the <see cref="NativeWndHost"/> class.
        /// </summary>
        public static readonly DependencyProperty HandleProperty = DependencyProperty.Register("Handle", typeof(IntPtr), typeof(NativeWndHost), new PropertyMetadata(IntPtr.Zero));

        /// <summary>
        /// Gets or sets the handle for the <see cref="NativeWndHost"/> instance.
        /// </summary>
        /// <value>The handle.</value>
        public IntPtr Handle
        {
            get { return (IntPtr)this.GetValue(HandleProperty); }
            set { this.SetValue(HandleProperty, value); }
        }

        /// <summary>
        /// Occurs when the window is created.
        /// </summary>
        public event EventHandler WindowCreated;

        /// <summary>
        /// Occurs when the window is destroyed.
        /// </summary>
        public event EventHandler WindowDestroyed;

        /// <summary>
        /// The Win32 error returned by RegisterClassW when the class name is already registered,
        /// which happens from the second host onward.
        /// </summary>
        const int ErrorClassAlreadyExists = 1410;

        const int WS_CHILD = 0x40000000;    // 子窗口
        const int WS_VISIBLE = 0x10000000;    // 初始可见
        const int WS_CLIPCHILDREN = 0x02000000;
        const int WS_CLIPSIBLINGS = 0x04000000;
        /// <summary>
        /// Keeps the delegate reachable while the window class is registered; if it were collected,
        /// the function pointer handed to Win32 would dangle.
        /// </summary>
        private static WndProc _wndProcDelegate;

        /// <summary>
        /// Handle WndProc delegate
        /// </summary>
        /// <param name="hWnd">The handle of the window.</param>
        /// <param name="msg">The message being dispatched.</param>
        /// <param name="wParam">Provides additional information about the message.</param>
        /// <param name="lParam">Provides additional information about the message.</param>
        /// <returns>Result of the message processing.</returns>
        private delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);


        /// <summary>
        /// Represents window style constants.
        /// </summary>
        [Flags]
        private enum WindowStyles : uint
        {
            /// <summary>
            /// The window is a child window.
            /// </summary>
            WsChild = 0x40000000,

            /// <summary>
            /// The window is initially visible.
            /// </summary>
            WsVisible = 0x10000000,
            
        }

        /// <summary>
        /// Represents the window class structure.
        /// </summary>
        private struct WndClass
        {
            /// <summary>
            /// The class style(s).
            /// </summary>
            public uint style;

            /// <summary>
            /// A pointer to the window procedure.
            /// </summary>
            public IntPtr fnWndProc;

            /// <summary>
            /// The number of extra bytes to allocate following the window-class structure.
            /// </summary>
            public int cbClsExtra;

            /// <summary>
            /// The number of extra bytes to allocate following the window instance.
            /// </summary>
            public int cbWndExtra;

            /// <summary>
            /// A handle to the instance that contains the window procedure for the class.
            /// </summary>
            public IntPtr hInstance;

            /// <summary>
            /// A handle to the icon.
            /// </summary>
            public IntPtr hIcon;

            /// <summary>
            /// A handle to the cursor.
            /// </summary>
            public IntPtr hCursor;

            /// <summary>
            /// A handle to the background brush.
            /// </summary>
            public IntPtr hbrBackground;

            /// <summary>
            /// A pointer to a null-terminated string that specifies the resource name of the class menu.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszMenuName;

            /// <summary>
            /// A pointer to a null-terminated string or is an atom.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszClassName;
        }

        /// <summary>
        /// The window class name.
        /// </summary>
        private const string WindowClassName = "AnchorNativeWindowClass";

        /// <summary>
        /// The window name.
        /// </summary>
        private const string WindowTitle = "AnchorNativeWindow";

        /// <summary>
        /// Registers a window class for subsequent use in calls to the CreateWindow or CreateWindowEx function.
        /// </summary>
        /// <param name="lpWndClass">A pointer to a WNDCLASS structure.</param>
        /// <returns>If the function succeeds, the return value is a class atom that uniquely identifies the class being registered.</returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern ushort RegisterClassW([In] ref WndClass lpWndClass);

        /// <summary>
        /// Creates an overlapped, pop-up, or child window.
        /// </summary>
        /// <param name="dwExStyle">The extended window style of the window being created.</param>
        /// <param name="lpClassName">This parameter can be either a pointer to a null-terminated string or an atom.</param>
        /// <param name="lpWindowName">The window name.</param>
        /// <param name="dwStyle">The style of the window being created.</param>
        /// <param name="x">The initial horizontal position of the window.</param>
        /// <param name="y">The initial vertical position of the window.</param>
        /// <param name="nWidth">The width, in device units, of the window.</param>
        /// <param name="nHeight">The height, in device units, of the window.</param>
        /// <param name="hWndParent">A handle to the parent or owner window of the window being created.</param>
        /// <param name="hMenu">A handle to a menu, or specifies a child-window identifier, depending on the window style.</param>
        /// <param name="hInstance">A handle to the instance of the module to be associated with the window.</param>
        /// <param name="lpParam">Pointer to a value to be passed to the window through the CREATESTRUCT structure (lpCreateParams member).</param>
        /// <returns>If the function succeeds, the return value is a handle to the new window.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(
           int dwExStyle,
           string lpClassName,
           string lpWindowName,
           int dwStyle,
           int x,
           int y,
           int nWidth,
           int nHeight,
           IntPtr hWndParent,
           IntPtr hMenu,
           IntPtr hInstance,
           IntPtr lpParam);

        /// <summary>
        /// 创建纯色画刷
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateSolidBrush(uint theColor);

        /// <summary>
        /// Destroys the specified window.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <returns>If the function succeeds, the return value is true.</returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyWindow(IntPtr hWnd);

        /// <summary>
        /// Calls the default window procedure to provide default processing for any window messages that an application does not process.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="msg">The message.</param>
        /// <param name="wParam">The wParam</param>
        /// <param name="lParam">The lParam</param>
        /// <returns>The return value is the result of the message processing and depends on the message.</returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr DefWindowProcW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Creates a native child window to host.
        /// </summary>
        /// <param name="hwndParent">The handle to the parent window.</param>
        /// <returns>HandleRef to the child window</returns>
        protected override System.Runtime.InteropServices.HandleRef BuildWindowCore(System.Runtime.InteropServices.HandleRef hwndParent)
        {
            try
            {
                IntPtr parentHandle = hwndParent.Handle;
                // Width and Height are read here for the child size, so they must be set before
                // the host is built; unset (NaN) values cast to int do not give a usable size.
                this.Handle = this.CreateNativeWindow(parentHandle);
                this.OnWindowCreated(EventArgs.Empty);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);

                // If anything fails while creating the custom window, a plain "static" child is
                // created instead, so BuildWindowCore still returns a handle under the parent.
                this.Handle = NativeWndHost.CreateWindowEx(
                    0,
                    "static",
                    string.Empty,
                    (int)NativeWndHost.WindowStyles.WsChild | (int)NativeWndHost.WindowStyles.WsVisible | WS_CLIPCHILDREN | WS_CLIPSIBLINGS,
                    0,
                    0,
                    (int)this.Width,
                    (int)this.Height,
                    hwndParent.Handle,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    IntPtr.Zero);
            }

            // Whichever branch ran, Handle holds the window returned to WPF; it is IntPtr.Zero if
            // CreateWindowEx itself failed.
            return new HandleRef(this, this.Handle);
        }

        /// <summary>
        /// Raises the <see cref="E:WindowCreated" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnWindowCreated(EventArgs e)
        {
            if (this.WindowCreated != null)
            {
                this.WindowCreated(this, e);
            }
        }

        /// <summary>
        /// Destroys the native window that is hosted.
        /// </summary>
        /// <param name="hwnd">The handle to destroy</param>
        protected override void DestroyWindowCore(System.Runtime.InteropServices.HandleRef hwnd)
        {
            // DestroyWindow's result is ignored, so WindowDestroyed is raised even when
            // destruction fails.
            DestroyWindow(hwnd.Handle);
            this.OnWindowDestroyed(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="E:WindowDestroyed" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnWindowDestroyed(EventArgs e)
        {
            if (this.WindowDestroyed != null)
            {
                this.WindowDestroyed(this, e);
            }
        }

        /// <summary>
        /// Creates the native windows.
        /// </summary>
        private IntPtr CreateNativeWindow(IntPtr hWndParent)
        {
            // The delegate is created once and kept in a static field, so the pointer held by the
            // registered class stays valid for every host.
            if (_wndProcDelegate == null)
            {
                _wndProcDelegate = new WndProc(NativeWndHost.CustomWndProc);
            }

            // ToWin32 produces a COLORREF (0x00BBGGRR), the layout CreateSolidBrush expects; for
            // example, RGB(31,33,38) becomes 0x0026211F.
            int BgColor = SkinHelper.bDarkSkin ? System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(255, 31, 33, 38)) : System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(255, 244, 245, 248));
            // Class style, icon and cursor stay zero. The brush only takes effect when this call
            // actually registers the class; if the class already exists, the skin in force at
            // first registration stays.
            var wndClass = new WndClass()
            {
                lpszClassName = NativeWndHost.WindowClassName,
                fnWndProc = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(NativeWndHost._wndProcDelegate),
                hbrBackground = CreateSolidBrush((UInt32)BgColor)
            };
            ushort atom = RegisterClassW(ref wndClass);
            // The error must be read right after the call, before any other P/Invoke can overwrite
            // it.
            int lastError = Marshal.GetLastWin32Error();

            // "Class already exists" is accepted so that several hosts, or a rebuilt one, can
            // share the one class name.
            if (atom == 0 && lastError != ErrorClassAlreadyExists)
            {
                throw new System.ComponentModel.Win32Exception(lastError);
            }

            {
                // Unlike the fallback, this window omits WS_CLIPCHILDREN and WS_CLIPSIBLINGS.
                IntPtr Hwnd = CreateWindowEx(0, NativeWndHost.WindowClassName, NativeWndHost.WindowTitle, (int)NativeWndHost.WindowStyles.WsChild | (int)NativeWndHost.WindowStyles.WsVisible, (int)0, (int)0, (int)this.Width, (int)this.Height, hWndParent, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                return Hwnd;
            }
        }

        /// <summary>
        /// Handles window messages.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="msg">The message.</param>
        /// <param name="wParam">The wParam</param>
        /// <param name="lParam">The lParam</param>
        /// <returns>The message result</returns>
        private static IntPtr CustomWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return DefWindowProcW(hWnd, msg, wParam, lParam);
        }
    }
}
