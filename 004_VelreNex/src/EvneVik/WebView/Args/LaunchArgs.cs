/*
 * Holds the settings for starting a web view, such as the start URL, parent window, size, user
 * agent, inspector path, off-screen flag, launch id, main process id and view type. They are
 * serialized as Jce tags 0 to 9 in declaration order. On read, only Url, ParentWindow, Width and
 * Height are required, and the other six tags are optional. ToString shows only the parent, the
 * size and the URL.
 */
using System;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public partial class LaunchArgs : JceStruct
    {
        #region properties

        /// <summary>
        /// 初始显示Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 父窗口
        /// </summary>
        public IntPtr ParentWindow { get; set; }

        /// <summary>
        /// 窗口宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 窗口高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 自定义UA
        /// </summary>
        public string UserAgent { get; set; }

        /// <summary>
        /// 调试窗口路径
        /// </summary>
        public string InspectorPath { get; set; }

        /// <summary>
        /// 是否启用离屏渲染
        /// </summary>
        public bool EnableOffScreen { get; set; }

        /// <summary>
        /// 初始化Guid
        /// </summary>
        public string LaunchGuid { get; set; }

        /// <summary>
        /// 主进程Id
        /// </summary>
        public int MainProcessId { get; set; }

        /// <summary>
        /// WebView类型, 如果值为 1 则打开小程序容器
        /// </summary>
        public int WebViewType { get; set; }

        /// <summary>
        /// Any other value, including the default 0, gives false.
        /// </summary>
        public bool IsMiniProgram => WebViewType == 1;
        #endregion
        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(Url, 0, true);
            // The handle travels as a 32-bit int, and IntPtr.ToInt32 throws OverflowException for
            // a value outside that range.
            outputStream.Write(ParentWindow.ToInt32(), 1);
            outputStream.Write(Width, 2);
            outputStream.Write(Height, 3);
            outputStream.Write(UserAgent, 4, true);
            outputStream.Write(InspectorPath, 5, true);
            outputStream.Write(EnableOffScreen, 6);
            outputStream.Write(LaunchGuid, 7, true);
            outputStream.Write(MainProcessId, 8);
            outputStream.Write(WebViewType, 9);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            Url = inputStream.Read(Url, 0, true);
            // Reads the handle as an int to match the int that WriteTo emits, then wraps it back
            // into an IntPtr.
            int handle = 0;
            ParentWindow = new IntPtr(inputStream.Read(handle, 1, true));
            Width = inputStream.Read(Width, 2, true);
            Height = inputStream.Read(Height, 3, true);
            // Tags 4 to 9 are optional, so streams that omit them still read.
            UserAgent = inputStream.Read(UserAgent, 4, false);
            InspectorPath = inputStream.Read(InspectorPath, 5, false);
            EnableOffScreen = inputStream.Read(EnableOffScreen, 6, false);
            LaunchGuid = inputStream.Read(LaunchGuid, 7, false);
            MainProcessId = inputStream.Read(MainProcessId, 8, false);
            WebViewType = inputStream.Read(WebViewType, 9, false);
        }

        public override string ToString()
        {
            return $"parent={ParentWindow.ToInt32()}, size=[{Width}, {Height}], url={Url}";
        }
    }
}
