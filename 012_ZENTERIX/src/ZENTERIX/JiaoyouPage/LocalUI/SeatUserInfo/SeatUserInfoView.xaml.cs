/*
 * Code-behind that supplies the carousel animation behind the start and stop hooks. Once the view
 * is loaded it attaches its handlers. The first start builds a storyboard from two named template
 * grids and reuses it for every later start, while stop halts it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.JiaoyouPage.LocalUI.SeatUserInfo
{
    /// <summary>
    /// SeatUserInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class SeatUserInfoView
    {
        public SeatUserInfoView()
        {
            InitializeComponent();
            Loaded += DownLoadButton_Loaded;
        }

        private void DownLoadButton_Loaded(object sender, RoutedEventArgs e)
        {
            OnStartCarouselAnimation += SeatUserInfoView_OnStartCarouselAnimation;
            OnStopCarouselAnimation += SeatUserInfoView_OnStopCarouselAnimation;
        }

        /// <summary>
        /// One storyboard per view, filled on the first successful start and replayed afterwards.
        /// </summary>
        private readonly Storyboard _storyboard = new Storyboard();

        private void SeatUserInfoView_OnStopCarouselAnimation()
        {
            _storyboard?.Stop();
        }

        private bool _isInitAnimation;

        private void SeatUserInfoView_OnStartCarouselAnimation()
        {
            try
            {
                if(!_isInitAnimation)
                {
                    // Both grids must exist in the applied template. If either is missing, the
                    // method returns before setting _isInitAnimation, so a later start tries
                    // again.
                    var grid_userName = (Grid)Template.FindName("UserInfoGrid", this);
                    var grid_namePlateImage = (Grid)Template.FindName("NamePlateGrid", this);
                    if(grid_userName == null || grid_namePlateImage == null)
                    {
                        return;
                    }

                    // The name grid reaches 0 at 0.6 s, rises to -24 by 1.2 s, stays there until
                    // 11.2 s and returns to 0 at 11.8 s. The nameplate grid runs the mirror path
                    // from 24 to 0 and back, so the two swap places for ten seconds.
                    var animation_userName = new DoubleAnimationUsingKeyFrames();
                    animation_userName.KeyFrames.Add(new LinearDoubleKeyFrame(0, TimeSpan.FromSeconds(0.6)));
                    animation_userName.KeyFrames.Add(new LinearDoubleKeyFrame(-24, TimeSpan.FromSeconds(1.2)));
                    animation_userName.KeyFrames.Add(new LinearDoubleKeyFrame(-24, TimeSpan.FromSeconds(11.2)));
                    animation_userName.KeyFrames.Add(new LinearDoubleKeyFrame(0, TimeSpan.FromSeconds(11.8)));

                    var animation_namePlateImage = new DoubleAnimationUsingKeyFrames();
                    animation_namePlateImage.KeyFrames.Add(new LinearDoubleKeyFrame(24, TimeSpan.FromSeconds(0.6)));
                    animation_namePlateImage.KeyFrames.Add(new LinearDoubleKeyFrame(0, TimeSpan.FromSeconds(1.2)));
                    animation_namePlateImage.KeyFrames.Add(new LinearDoubleKeyFrame(0, TimeSpan.FromSeconds(11.2)));
                    animation_namePlateImage.KeyFrames.Add(new LinearDoubleKeyFrame(24, TimeSpan.FromSeconds(11.8)));

                    Storyboard.SetTarget(animation_userName, grid_userName);
                    // Each grid's RenderTransform has to be a TranslateTransform for this path to
                    // resolve; otherwise Begin throws and the catch logs it.
                    Storyboard.SetTargetProperty(animation_userName, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
                    _storyboard.Children.Add(animation_userName);

                    Storyboard.SetTarget(animation_namePlateImage, grid_namePlateImage);
                    Storyboard.SetTargetProperty(animation_namePlateImage, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
                    _storyboard.Children.Add(animation_namePlateImage);

                    _isInitAnimation = true;
                }
                // No repeat behavior is set, so each Begin plays the 11.8 s cycle once from the
                // start.
                _storyboard.Begin();
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
