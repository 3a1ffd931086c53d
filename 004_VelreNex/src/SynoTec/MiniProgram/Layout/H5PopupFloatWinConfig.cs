using System.Windows.Controls;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// Sizes are in WPF units. A drag width or height of zero or less hides the drag area, and the
    /// frame offset defaults to 20 on each side.
    /// </summary>
    public class H5PopupFloatWinConfig : ViewBase
    {
        // 弹出windows 总体配置信息 webViewWnd width
        public int iWebViewWndWidth { get; set; }
        // 弹出windows 总体配置信息 webViewWnd height
        public int iWebViewWndHeight { get; set; }

        // 偏移值
        public int iFrameOffset { get; set; } = 20;

        // 网页弹框的容器对象
        internal MiniProgramHostWnd webViewWin { get; set; }

        // 拖动区域配置信息 左侧的偏移
        public int iDragAreaLeft { get; set; }
        // 拖动区域配置信息 top 偏移
        public int iDragAreaTop { get; set; }

        // 拖动区域配置信息 宽度
        public int iDragAreaWidth { get; set; }
        // 拖动区域配置信息 高度
        public int iDragAreaHeight { get; set; }

        // 拖动区域的背景色
        public string sDragAreaBg { get; set; } = "";
    }
}
