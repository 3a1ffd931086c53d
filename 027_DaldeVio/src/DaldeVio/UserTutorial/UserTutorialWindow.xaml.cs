/*
 * A modal tutorial window that walks the user through five steps over a full-window shaded
 * overlay. ShowTutorialDialog asks Record whether the tutorial may show, then sets the shared
 * CustomResource.Instance to a 1.0-scale instance and builds the window. The constructor sizes the
 * window, places every canvas child from CustomResource rectangles and loads the main background.
 * On Loaded, Record is called and the Center step begins. Each click handler moves one step on:
 * Center, MyFocus, GameCenter, LiveClass, PlayWith, then Close. CustomResource.Instance must be
 * set before the constructor runs, because every size and image is read through it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelvaTra.UserTutorial;

namespace DaldeVio.UserTutorial
{
    /// <summary>
    /// UserTutorialWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserTutorialWindow
    {
        /// <summary>
        /// 弹窗步骤。
        /// </summary>
        private enum TutorialStep
        {
            /// <summary>
            /// 中心背景图。
            /// </summary>
            Center,

            /// <summary>
            /// 关注。
            /// </summary>
            MyFocus,

            /// <summary>
            /// 游戏中心。
            /// </summary>
            GameCenter,

            /// <summary>
            /// 直播课。
            /// </summary>
            LiveClass,

            /// <summary>
            /// 一起玩。
            /// </summary>
            PlayWith
        }

        /// <summary>
        /// 构建新的 <see cref="UserTutorialWindow" /> 类型的实例。
        /// </summary>
        public UserTutorialWindow()
        {
            InitializeComponent();

            // Reads the static CustomResource.Instance, so constructing this window without
            // ShowTutorialDialog first assigning it throws a NullReferenceException. At scale 1.0
            // the window is 1160 by 726.
            Width = CustomResource.Instance.WindowWidth;
            Height = CustomResource.Instance.WindowHeight;
            // Must follow InitializeComponent, since MainBg, the masks and the step panels are the
            // XAML-named elements it creates.
            UpdateControlRects();
            LoadMainBg();

            // Layout rounding snaps sizes and positions to whole device pixels, so the abutting
            // mask rectangles do not land on fractional pixels when the scale is not 1.0.
            UseLayoutRounding = true;
            Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// 窗口加载完成的事件处理方法。
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes the handler run once per window, so Record is called once and
            // the Center step is not re-entered if Loaded fires again.
            Loaded -= MainWindow_Loaded;

            // 弹窗主页已经弹出过。
            Record.RecordMainUserTutorial();
            // The Center images are loaded here rather than in the constructor.
            ChangeTutorialStep(TutorialStep.Center);
        }

        /// <summary>
        /// 更新控件尺寸等。
        /// </summary>
        private void UpdateControlRects()
        {
            // At scale 1.0 the eight numbered masks and the four named masks tile the 1160 by 726
            // window with no gap or overlap. For example, the left strip is Mask1 at x 0 to 12,
            // then in x 12 to 172 MyFocusMask covers y 52 to 488, Mask5 covers 488 to 500 and
            // GameCenterMask covers 500 to 726. Collapsing one named mask therefore uncovers
            // exactly its area.
            var rect = CustomResource.Instance.MainBgRect;
            MainBg.Width = rect.Width;
            MainBg.Height = rect.Height;
            Canvas.SetLeft(MainBg, rect.Left);
            Canvas.SetTop(MainBg, rect.Top);

            rect = CustomResource.Instance.Mask1Rect;
            Mask1.Width = rect.Width;
            Mask1.Height = rect.Height;
            Canvas.SetLeft(Mask1, rect.Left);
            Canvas.SetTop(Mask1, rect.Top);

            rect = CustomResource.Instance.Mask2Rect;
            Mask2.Width = rect.Width;
            Mask2.Height = rect.Height;
            Canvas.SetLeft(Mask2, rect.Left);
            Canvas.SetTop(Mask2, rect.Top);

            rect = CustomResource.Instance.Mask3Rect;
            Mask3.Width = rect.Width;
            Mask3.Height = rect.Height;
            Canvas.SetLeft(Mask3, rect.Left);
            Canvas.SetTop(Mask3, rect.Top);

            rect = CustomResource.Instance.Mask4Rect;
            Mask4.Width = rect.Width;
            Mask4.Height = rect.Height;
            Canvas.SetLeft(Mask4, rect.Left);
            Canvas.SetTop(Mask4, rect.Top);

            rect = CustomResource.Instance.Mask5Rect;
            Mask5.Width = rect.Width;
            Mask5.Height = rect.Height;
            Canvas.SetLeft(Mask5, rect.Left);
            Canvas.SetTop(Mask5, rect.Top);

            rect = CustomResource.Instance.Mask6Rect;
            Mask6.Width = rect.Width;
            Mask6.Height = rect.Height;
            Canvas.SetLeft(Mask6, rect.Left);
            Canvas.SetTop(Mask6, rect.Top);

            rect = CustomResource.Instance.Mask7Rect;
            Mask7.Width = rect.Width;
            Mask7.Height = rect.Height;
            Canvas.SetLeft(Mask7, rect.Left);
            Canvas.SetTop(Mask7, rect.Top);

            rect = CustomResource.Instance.Mask8Rect;
            Mask8.Width = rect.Width;
            Mask8.Height = rect.Height;
            Canvas.SetLeft(Mask8, rect.Left);
            Canvas.SetTop(Mask8, rect.Top);

            rect = CustomResource.Instance.MyFocusMaskRect;
            MyFocusMask.Width = rect.Width;
            MyFocusMask.Height = rect.Height;
            Canvas.SetLeft(MyFocusMask, rect.Left);
            Canvas.SetTop(MyFocusMask, rect.Top);

            rect = CustomResource.Instance.GameCenterMaskRect;
            GameCenterMask.Width = rect.Width;
            GameCenterMask.Height = rect.Height;
            Canvas.SetLeft(GameCenterMask, rect.Left);
            Canvas.SetTop(GameCenterMask, rect.Top);

            rect = CustomResource.Instance.LiveClassMaskRect;
            LiveClassMask.Width = rect.Width;
            LiveClassMask.Height = rect.Height;
            Canvas.SetLeft(LiveClassMask, rect.Left);
            Canvas.SetTop(LiveClassMask, rect.Top);

            rect = CustomResource.Instance.PlayWithMaskRect;
            PlayWithMask.Width = rect.Width;
            PlayWithMask.Height = rect.Height;
            Canvas.SetLeft(PlayWithMask, rect.Left);
            Canvas.SetTop(PlayWithMask, rect.Top);

            // The center panel is centered using the scaled window size but keeps a fixed 750 by
            // 400 size. At scale 1.0 its left is (1160 - 750) / 2 = 205 and its top is (726 - 400)
            // / 2 = 163.
            rect = CustomResource.Instance.CenterRect;
            Center.Width = rect.Width;
            Center.Height = rect.Height;
            Canvas.SetLeft(Center, rect.Left);
            Canvas.SetTop(Center, rect.Top);

            // Only the position of each step panel is scaled; its size stays fixed, at 211 by 113
            // here and 204 by 120 for LiveClass and PlayWith.
            rect = CustomResource.Instance.MyFocusRect;
            MyFocus.Width = rect.Width;
            MyFocus.Height = rect.Height;
            Canvas.SetLeft(MyFocus, rect.Left);
            Canvas.SetTop(MyFocus, rect.Top);

            rect = CustomResource.Instance.GameCenterRect;
            GameCenter.Width = rect.Width;
            GameCenter.Height = rect.Height;
            Canvas.SetLeft(GameCenter, rect.Left);
            Canvas.SetTop(GameCenter, rect.Top);

            rect = CustomResource.Instance.LiveClassRect;
            LiveClass.Width = rect.Width;
            LiveClass.Height = rect.Height;
            Canvas.SetLeft(LiveClass, rect.Left);
            Canvas.SetTop(LiveClass, rect.Top);

            rect = CustomResource.Instance.PlayWithRect;
            PlayWith.Width = rect.Width;
            PlayWith.Height = rect.Height;
            Canvas.SetLeft(PlayWith, rect.Left);
            Canvas.SetTop(PlayWith, rect.Top);
        }

        /// <summary>
        /// 改变弹窗步骤。
        /// </summary>
        private void ChangeTutorialStep(TutorialStep step)
        {
            // Each case sets all five panels and all four named masks. Only the current step's
            // panel is visible and only its matching mask is collapsed, so its area shows through
            // while the others stay shaded. The numbered masks are not changed here.
            switch (step)
            {
                // The Center step keeps all four named masks visible, so nothing is uncovered.
                case TutorialStep.Center:
                    // 中心图。
                    Center.Visibility = Visibility.Visible;
                    // 关注。
                    MyFocus.Visibility = Visibility.Collapsed;
                    // 游戏中心。
                    GameCenter.Visibility = Visibility.Collapsed;
                    // 直播课。
                    LiveClass.Visibility = Visibility.Collapsed;
                    // 一起玩。
                    PlayWith.Visibility = Visibility.Collapsed;

                    // 背景 Mask。
                    MyFocusMask.Visibility = Visibility.Visible;
                    GameCenterMask.Visibility = Visibility.Visible;
                    LiveClassMask.Visibility = Visibility.Visible;
                    PlayWithMask.Visibility = Visibility.Visible;

                    // 加载弹窗中心图片。
                    LoadCenterPicture();
                    break;

                case TutorialStep.MyFocus:
                    // 中心图。
                    Center.Visibility = Visibility.Collapsed;
                    // 关注。
                    MyFocus.Visibility = Visibility.Visible;
                    // 游戏中心。
                    GameCenter.Visibility = Visibility.Collapsed;
                    // 直播课。
                    LiveClass.Visibility = Visibility.Collapsed;
                    // 一起玩。
                    PlayWith.Visibility = Visibility.Collapsed;

                    // 背景 Mask。
                    MyFocusMask.Visibility = Visibility.Collapsed;
                    GameCenterMask.Visibility = Visibility.Visible;
                    LiveClassMask.Visibility = Visibility.Visible;
                    PlayWithMask.Visibility = Visibility.Visible;
                    // 加载关注和游戏中心的背景图片
                    LoadMyFocusAndGameCenterBg();
                    break;

                // No image is loaded here. GameCenterBg was filled during the MyFocus step, so
                // this step relies on MyFocus coming first.
                case TutorialStep.GameCenter:
                    // 中心图。
                    Center.Visibility = Visibility.Collapsed;
                    // 关注。
                    MyFocus.Visibility = Visibility.Collapsed;
                    // 游戏中心。
                    GameCenter.Visibility = Visibility.Visible;
                    // 直播课。
                    LiveClass.Visibility = Visibility.Collapsed;
                    // 一起玩。
                    PlayWith.Visibility = Visibility.Collapsed;

                    // 背景 Mask。
                    MyFocusMask.Visibility = Visibility.Visible;
                    GameCenterMask.Visibility = Visibility.Collapsed;
                    LiveClassMask.Visibility = Visibility.Visible;
                    PlayWithMask.Visibility = Visibility.Visible;
                    break;

                case TutorialStep.LiveClass:
                    // 中心图。
                    Center.Visibility = Visibility.Collapsed;
                    // 关注。
                    MyFocus.Visibility = Visibility.Collapsed;
                    // 游戏中心。
                    GameCenter.Visibility = Visibility.Collapsed;
                    // 直播课。
                    LiveClass.Visibility = Visibility.Visible;
                    // 一起玩。
                    PlayWith.Visibility = Visibility.Collapsed;

                    // 背景 Mask。
                    MyFocusMask.Visibility = Visibility.Visible;
                    GameCenterMask.Visibility = Visibility.Visible;
                    LiveClassMask.Visibility = Visibility.Collapsed;
                    PlayWithMask.Visibility = Visibility.Visible;
                    // 加载直播课背景图片
                    LoadLiveClassBg();
                    break;

                case TutorialStep.PlayWith:
                    // 中心图。
                    Center.Visibility = Visibility.Collapsed;
                    // 关注。
                    MyFocus.Visibility = Visibility.Collapsed;
                    // 游戏中心。
                    GameCenter.Visibility = Visibility.Collapsed;
                    // 直播课。
                    LiveClass.Visibility = Visibility.Collapsed;
                    // 一起玩。
                    PlayWith.Visibility = Visibility.Visible;

                    // 背景 Mask。
                    MyFocusMask.Visibility = Visibility.Visible;
                    GameCenterMask.Visibility = Visibility.Visible;
                    LiveClassMask.Visibility = Visibility.Visible;
                    PlayWithMask.Visibility = Visibility.Collapsed;
                    // 加载一起玩背景图片
                    LoadPlayWithBg();
                    break;

                default:
                    // Reachable only with a value cast outside the declared steps.
                    throw new ArgumentOutOfRangeException("step", step, null);
            }
        }

        /// <summary>
        /// 加载主页背景图片。
        /// </summary>
        private void LoadMainBg()
        {
            // GetResizeImage returns null on any load failure instead of throwing, so a missing
            // file leaves the background blank rather than stopping the window.
            MainBg.Source = CustomResource.Instance.GetMainBgImage();
        }

        /// <summary>
        /// 加载进入主页显示的中心背景图片。
        /// </summary>
        private void LoadCenterPicture()
        {
            // 弹窗中心背景图片。
            CenterBackground.Source = CustomResource.Instance.GetCenterBackgroundImage();

            // 中心图片。
            var centerPicture = CustomResource.Instance.GetCenterPictureImage();
            // Unlike the other images, the center picture is painted as an ImageBrush background,
            // not assigned to an Image Source.
            CenterPicture.Background = new ImageBrush(centerPicture);
        }

        /// <summary>
        /// 加载 我的关注 和 游戏中心 的背景图片。
        /// </summary>
        private void LoadMyFocusAndGameCenterBg()
        {
            // One decoded image serves both panels. GetResizeImage freezes it, which allows the
            // two elements to share it.
            var background = CustomResource.Instance.GetMyFocusBackgroundImage();
            MyFocusBg.Source = background;
            GameCenterBg.Source = background;
        }

        /// <summary>
        /// 加载直播课背景图片。
        /// </summary>
        private void LoadLiveClassBg()
        {
            LiveClassBg.Source = CustomResource.Instance.GetLiveClassBackgroundImage();
        }

        /// <summary>
        /// 加载一起玩背景图片。
        /// </summary>
        private void LoadPlayWithBg()
        {
            PlayWithBg.Source = CustomResource.Instance.GetPlayWithBackgroundImage();
        }

        /// <summary>
        /// 中心背景图的点击事件处理方法。
        /// </summary>
        private void Center_OnClick(object sender, RoutedEventArgs e)
        {
            // Clicking the center panel advances to MyFocus. Each click handler below advances
            // exactly one step in enum order.
            ChangeTutorialStep(TutorialStep.MyFocus);
        }

        /// <summary>
        /// 我的关注 的点击事件处理方法。
        /// </summary>
        private void MyFocus_OnClick(object sender, RoutedEventArgs e)
        {
            // Moves to GameCenter, which reuses the image loaded for MyFocus.
            ChangeTutorialStep(TutorialStep.GameCenter);
        }
        
        /// <summary>
        /// 游戏中心 的点击事件处理方法。
        /// </summary>
        private void GameCenter_OnClick(object sender, RoutedEventArgs e)
        {
            // Moves to LiveClass, whose background image is loaded on entry.
            ChangeTutorialStep(TutorialStep.LiveClass);
        }
        
        /// <summary>
        /// 直播课 的点击事件处理方法。
        /// </summary>
        private void LiveClass_OnClick(object sender, RoutedEventArgs e)
        {
            // Moves to PlayWith, the last step; clicking it closes the window.
            ChangeTutorialStep(TutorialStep.PlayWith);
        }
        
        /// <summary>
        /// 一起玩 的点击事件处理方法。
        /// </summary>
        private void PlayWith_OnClick(object sender, RoutedEventArgs e)
        {
            // 退出教学。
            Close();
        }

        /// <summary>
        /// 弹出导航界面。
        /// </summary>
        public static void ShowTutorialDialog()
        {
            // When Record reports that the tutorial may not show, the method returns before
            // CustomResource.Instance is replaced or any window is created.
            if (!Record.CanShowMainUserTutorial())
            {
                return;
            }

            // Each call replaces the shared instance. With scale 1.0 all rectangles equal their
            // default values, and the window is 1160 by 726.
            CustomResource.Instance = new CustomResource(1.0d);
            var window = new UserTutorialWindow();
            // ShowDialog blocks the caller until the window closes, normally through
            // PlayWith_OnClick.
            window.ShowDialog();
        }
    }
}
