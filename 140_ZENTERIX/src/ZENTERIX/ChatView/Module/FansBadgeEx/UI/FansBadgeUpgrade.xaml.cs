/*
 * Animates the LevelStart element upward each time InitFansBadgeUpgrade runs, which the
 * constructor does right after InitializeComponent. That method fetches the LevelStoryboard
 * resource and stops it. It then resets LevelStart to zero margin and makes it visible, adds a
 * fresh two-second ThicknessAnimation on its Margin, and begins the storyboard.
 * Storyboard_Completed hides LevelStart and stops the storyboard again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    ///FansBadgeUpgrade.xaml 的交互逻辑
    /// </summary>
    public partial class FansBadgeUpgrade : UserControl
    {
        private ThicknessAnimation _levelThicknessAnimation;
        // The XAML names it in the resources, where no field is made for it.
        private Storyboard LevelStoryboard => Resources["LevelStoryboard"] as Storyboard;

        public FansBadgeUpgrade()
        {
            DataContext = ViewModel.FansBadgeVMEx.Instance;
            InitializeComponent();
            InitFansBadgeUpgrade();
        }
        private void Storyboard_Completed(object sender, EventArgs e)
        {
            try
            {
                if (LevelStart.Visibility == Visibility.Visible)
                {
                    // Hidden rather than Collapsed keeps its layout space, so nothing around it
                    // shifts.
                    LevelStart.Visibility = Visibility.Hidden;
                }
                LevelStoryboard?.Stop();
            }
            catch
            {
            }
        }
        public void InitFansBadgeUpgrade()
        {
            // Without the resource nothing can animate, so the element is just hidden.
            if (LevelStoryboard == null)
            {
                LevelStart.Visibility = Visibility.Hidden;
                return;
            }
            try
            {
                LevelStoryboard.Stop();
                _levelThicknessAnimation = new ThicknessAnimation();
                _levelThicknessAnimation.Duration = new Duration(TimeSpan.FromSeconds(2)); // 动画时长2秒
                _levelThicknessAnimation.From = new Thickness(0, 0, 0, 0); // 起始外边距
                // Only the top margin changes, from 0 to -35, so over 2 seconds the element slides
                // up 35 units from its laid-out spot.
                _levelThicknessAnimation.To = new Thickness(0, -35, 0, 0); // 结束外边距
                if (LevelStoryboard.Children.Contains(_levelThicknessAnimation))
                {
                    LevelStoryboard.Children.Remove(_levelThicknessAnimation);
                }
                // Resetting the margin to 0 before showing the element puts a previously finished
                // one back at the animation's start point.
                if (LevelStart.Visibility == Visibility.Hidden)
                {
                    LevelStart.Margin = new Thickness(0);
                    LevelStart.Visibility = Visibility.Visible;
                }
                Storyboard.SetTargetName(_levelThicknessAnimation, LevelStart.Name);
                Storyboard.SetTargetProperty(_levelThicknessAnimation, new PropertyPath(MarginProperty));
                LevelStoryboard.Children.Add(_levelThicknessAnimation);
                // Begin(this) makes the target name LevelStart resolve in this control's name
                // scope.
                LevelStoryboard.Begin(this);
            }
            catch
            {
            }
        }
    }
}
