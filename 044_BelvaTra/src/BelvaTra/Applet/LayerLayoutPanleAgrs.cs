using System.Windows.Controls;

namespace BelvaTra.Applet
{
    /// <summary>
    /// 智能布局
    /// </summary>
    public class LayerLayoutPanleAgrs
    {
        /// <summary>
        /// 第几层
        /// </summary>
        public int layer { set; get; }

        /// <summary>
        /// 第几层容器
        /// </summary>
        public Panel layoutPanel { set; get; }

        /// <summary>
        /// 布局类型 0 默认 1 上 2 下 3 左 4 右
        /// </summary>
        public int layoutType { set; get; } = 1;
    }
}
