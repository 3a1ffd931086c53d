/*
 * Shows a dialog with one fan count. Initialize stores a number, and Window_Loaded writes that
 * same number into both curCount and maxCount when the window loads. Initialize therefore has to
 * run before the window is shown, or both boxes show 0. The close button closes the window, and a
 * left press drags it.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// VFansCountLimitWnd.xaml 的交互逻辑
    /// </summary>
    public partial class VFansCountLimitWnd : Window
    {
        /// <summary>
        /// 构造
        /// </summary>
        public VFansCountLimitWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 界面方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 界面鼠标响应函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove throws when the left button is not down, so it is called only while the
                // button is pressed.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="_Count">数量</param>
        public void Initialize(Int32 _Count)
        {
            try
            {
                FansMaxCount = _Count;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 属性
        /// </summary>
        private int FansMaxCount { get; set; } = 0;

        /// <summary>
        /// 加载完界面的相应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both boxes get the same stored value; after Initialize(50), each shows "50".
                curCount.Text = FansMaxCount.ToString();
                maxCount.Text = FansMaxCount.ToString();

                return;
            }
            catch (System.Exception)
            {
            }
        }
    }//end 
}
