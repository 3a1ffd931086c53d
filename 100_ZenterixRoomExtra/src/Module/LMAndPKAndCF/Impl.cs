/*
 * Keeps one static LinkMicCtrl and places it in the Grid passed to CreateLMCtrl, creating it on
 * the first call and moving it out of an earlier Grid parent when needed.
 */
using System.Windows.Controls;

namespace Zenterix.RoomExtra.Module.LMAndPKAndCF
{
    /// <summary>
    /// 个人实现函数
    /// </summary>
    public class Impl
    {
        private static LinkMicCtrl _ctrl;

        /// <summary>
        /// 创建LM控件
        /// </summary>
        public static void CreateLMCtrl(Grid gr)
        {
            if (_ctrl == null)
            {
                _ctrl = new LinkMicCtrl();
            }
            if (_ctrl.Parent == null)
            {
                gr.Children.Add(_ctrl);
                return;
            }
            // A WPF element can have only one parent, so it is removed from the old Grid before
            // being added; a parent that is not a Grid leaves the control where it is.
            if (_ctrl.Parent != gr)
            {
                Grid fath = _ctrl.Parent as Grid;
                if (fath != null)
                {
                    fath.Children.Remove(_ctrl);
                    gr.Children.Add(_ctrl);
                }
            }
        }
    }
}
