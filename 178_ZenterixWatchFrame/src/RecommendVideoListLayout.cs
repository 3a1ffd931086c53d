/*
 * User control for the recommendation video list that binds to the object from
 * WatchViewModel.Instance() and mirrors mouse hover over its grid into that object's
 * bRecommendLayoutHover flag: true on enter, false on leave.
 */
namespace Zenterix.WatchFrame
{
    using ZENTERIX;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Input;
    using Zenterix.WatchFrame.ViewModel;

    /// <summary>
    /// 推荐页视频列表UI
    /// </summary>
    public partial class RecommendVideoListLayout : UserControl
    {
        WatchViewModel vm;
        public RecommendVideoListLayout()
        {
            vm = WatchViewModel.Instance();
            // DataContext is set before InitializeComponent, so bindings created by the markup
            // resolve against the view model as soon as they exist.
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bRecommendLayoutHover = true;
            }
            catch
            { 
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bRecommendLayoutHover = false;
            }
            catch
            {
            }
        }
    }
}
