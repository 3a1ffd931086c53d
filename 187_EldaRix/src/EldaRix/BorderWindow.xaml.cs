/*
 * A borderless window built on NoTitleWindowBase. On construction it registers a handler that
 * answers DPI requests on the shared message bus. It counts state changes that later size changes
 * consume, and it reports the top-left corner of its border in screen coordinates.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Zenterix.Association;
using Zenterix.MessageBus.CmdWin;
using System.Windows.Controls;


namespace EldaRix
{
    public partial class BorderWindow : NoTitleWindowBase
    {
        /// <summary>
        /// Incremented on every state change and decremented by a later size change only while
        /// MainWin is set; the iCount &gt; 0 guard keeps it from going negative.
        /// </summary>
        private int iCount = 0;
        private const int MF_BYPOSITION = 0x400;
        private const int MF_DISABLED = 0x00000002;
        public const int WM_SYSCOMMAND = 0x112;
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, int revert);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int RemoveMenu(IntPtr hmenu, int npos, int wflags);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetMenuItemCount(IntPtr hmenu);

        #region properties

        public Window MainWin
        {
            get;
            set;
        }

        #endregion properties

        #region constructor

        public BorderWindow()
        {
            InitializeComponent();
            // Each instance registers this handler; it passes the base class's static dDpiScale to
            // the requester's callback, and any exception it raises is swallowed.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdWin.DpiReq), (object obj) =>
            {
                try
                {
                    var req = obj as Zenterix.MessageBus.CmdWin.DpiReq;
                    if (req == null)
                        return;

                    req.act?.Invoke(NoTitleWindowBase.dDpiScale);
                }
                catch (Exception)
                {
                }
            });
        }

        #endregion constructor

        #region event-handle

        /// <summary>
        /// 负责处理由最大化、最小化引发的尺寸变化
        /// </summary>
        private void BorderWindow_StateChanged(object sender, EventArgs e)
        {
            try
            {
                iCount++;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 尺寸改变（不含最大、最小化）
        /// </summary>
        private void Border_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (iCount > 0 && MainWin != null)
                {
                    iCount--;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion event-handle

        #region public super-override

        public Point GetPos()
        {
            // PointToScreen needs the window to be attached to a presentation source, so call this
            // only after the window is shown; the result is in screen device pixels.
            return border.PointToScreen(new Point(0, 0));
        }

        #endregion public super-override
    }
}
