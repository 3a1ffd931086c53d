/*
 * Shows the guru list bound to the GuruListVM singleton and loads more entries when the host's
 * ScrollViewer reaches its bottom. The host supplies that scroller through SetParentScrollView;
 * when it is scrolled fully down and this view is visible, the view calls UpdateGuruList(true).
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using Zenterix.JiaoYou.JiaoYouOrder.Module;
using Zenterix.JiaoYou.OrderModule.UI;
using Zenterix.MsgBus;
using BelvaTra.Report;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// GuruListView.xaml 的交互逻辑
    /// </summary>
    public partial class GuruListView : UserControl
    {
        private ScrollViewer _parentScroller;

        public GuruListView()
        {
            this.DataContext = Guru.ViewModel.GuruListVM.Instance;
            InitializeComponent();
        }

        /// <summary>
        /// The handler is detached from any previous scroller before the new one is attached, so
        /// repeated calls never stack handlers, and passing null simply detaches.
        /// </summary>
        public void SetParentScrollView(ScrollViewer scrollViewer)
        {
            try
            {
                if (_parentScroller != null)
                {
                    _parentScroller.ScrollChanged -= _parentScroller_ScrollChanged;
                }
                _parentScroller = scrollViewer;
                if (_parentScroller != null)
                {
                    _parentScroller.ScrollChanged += _parentScroller_ScrollChanged;
                }
            }
            catch
            {

            }
        }

        private void _parentScroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Fires only at the exact bottom. The ViewportHeight check skips a scroller that
                // has not been laid out yet, where 0 + 0 == 0 would otherwise match.
                if (this.IsVisible &&
                        _parentScroller.VerticalOffset + _parentScroller.ViewportHeight == _parentScroller.ExtentHeight &&
                        _parentScroller.ViewportHeight != 0)
                {
                    GuruListVM.Instance.UpdateGuruList(true);
                }
            }
            catch
            {

            }
        }
       
    }
}
