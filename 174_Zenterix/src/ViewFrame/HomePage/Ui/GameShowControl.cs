/*
 * A custom Button for one live-stream tile, exposing bindable images, texts and visibility flags
 * that its type-keyed default style renders. Five properties carry change callbacks: when
 * sSurvival, SurvivalNum, sBlueLight, LeftTopNormalText or TVCorner receives a non-empty value,
 * its callback sets the matching visibility property to Visible. SurvivalNum also sets
 * TextCornorRadius. No callback ever sets a flag back to Collapsed, so a flag stays Visible after
 * its source is cleared. Visibility properties registered without metadata default to
 * Visibility.Visible, the enum's zero value, unless a style or binding sets them otherwise.
 */
using Zenterix.ViewFrame.HomePage.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.ViewFrame.HomePage.Ui
{
    public class GameShowControl : Button
    {
        /// <summary>
        /// BackIcon accepts only a BitmapImage, while AvatarIcon and VideoIcon take any
        /// ImageSource.
        /// </summary>
        public static readonly DependencyProperty BackIconProperty =
            DependencyProperty.Register("BackIcon", typeof(BitmapImage), typeof(GameShowControl));

        public static readonly DependencyProperty AvatarIconProperty =
            DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(GameShowControl));

        public static readonly DependencyProperty VideoIconProperty =
            DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(GameShowControl));

        public static readonly DependencyProperty ChannelDescProperty =
            DependencyProperty.Register("ChannelDesc", typeof(string), typeof(GameShowControl));

        public static readonly DependencyProperty NickProperty =
            DependencyProperty.Register("Nick", typeof(string), typeof(GameShowControl));

        public static readonly DependencyProperty GameNameProperty =
            DependencyProperty.Register("GameName", typeof(string), typeof(GameShowControl));

        /// <summary>
        /// GameNameVisible has no callback tying it to GameName, so whoever binds the name must set
        /// it.
        /// </summary>
        public static readonly DependencyProperty GameNameVisibleProperty =
            DependencyProperty.Register("GameNameVisible", typeof(Visibility), typeof(GameShowControl));


        public static readonly DependencyProperty AttendeeCountProperty =
            DependencyProperty.Register("AttendeeCount", typeof(string), typeof(GameShowControl));

        /// <summary>
        /// Tells WPF to look up a default style keyed by this type in the theme resources instead
        /// of using Button's. Without this override the tile renders as a plain button.
        /// </summary>
        static GameShowControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameShowControl),
                new FrameworkPropertyMetadata(typeof(GameShowControl)));
        }

        public BitmapImage BackIcon
        {
            set { SetValue(BackIconProperty, value); }
            get { return (BitmapImage)GetValue(BackIconProperty); }
        }

        public ImageSource AvatarIcon
        {
            set { SetValue(AvatarIconProperty, value); }
            get { return (ImageSource)GetValue(AvatarIconProperty); }
        }

        public ImageSource VideoIcon
        {
            set { SetValue(VideoIconProperty, value); }
            get { return (ImageSource)GetValue(VideoIconProperty); }
        }
        public string ChannelDesc
        {
            set { SetValue(ChannelDescProperty, value); }
            get { return (string)GetValue(ChannelDescProperty); }
        }

        public string Nick
        {
            set { SetValue(NickProperty, value); }
            get { return (string)GetValue(NickProperty); }
        }
        public string GameName
        {
            set { SetValue(GameNameProperty, value); }
            get { return (string)GetValue(GameNameProperty); }
        }
        public Visibility GameNameVisible
        {
            set { SetValue(GameNameVisibleProperty, value); }
            get { return (Visibility)GetValue(GameNameVisibleProperty); }
        }

        public string AttendeeCount
        {
            set { SetValue(AttendeeCountProperty, value); }
            get { return (string)GetValue(AttendeeCountProperty); }
        }

        #region 生存

        /// <summary>
        /// Its change callback sets SurvivalVisible once a non-empty string arrives.
        /// </summary>
        public static readonly DependencyProperty sSurvivalProperty
                        = DependencyProperty.Register("sSurvival", typeof(string), typeof(GameShowControl),
                        new PropertyMetadata(new PropertyChangedCallback(SurvivalCallBack)));

        public string sSurvival
        {
            get { return (string)GetValue(sSurvivalProperty); }
            set { SetValue(sSurvivalProperty, value); }
        }

        /// <summary>
        /// For example, "3" makes SurvivalVisible Visible, while null or "" changes nothing. Any
        /// exception is swallowed, so a failed update goes silent.
        /// </summary>
        private static void SurvivalCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    if (d is GameShowControl)
                    {
                        (d as GameShowControl).SurvivalVisible = Visibility.Visible;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region TVCorner
        /// <summary>
        /// Defaults to a zero CornerRadius. It changes only when NumTextCallBack fires.
        /// </summary>
        public CornerRadius TextCornorRadius
        {
            set { SetValue(TextCornorRadiusProperty, value); }
            get { return (CornerRadius)GetValue(TextCornorRadiusProperty); }
        }
        public static readonly DependencyProperty TextCornorRadiusProperty =
            DependencyProperty.Register("TextCornorRadius", typeof(CornerRadius), typeof(GameShowControl));
        #endregion

        #region 数字区域
        public string SurvivalNum
        {
            set { SetValue(SurvivalNumProperty, value); }
            get { return (string)GetValue(SurvivalNumProperty); }
        }
        /// <summary>
        /// Assigning a non-empty string triggers NumTextCallBack.
        /// </summary>
        public static readonly DependencyProperty SurvivalNumProperty =
            DependencyProperty.Register("SurvivalNum", typeof(string), typeof(GameShowControl),
                       new PropertyMetadata(new PropertyChangedCallback(NumTextCallBack)));

        public Visibility NumTextVisible
        {
            set { SetValue(NumTextVisibleProperty, value); }
            get { return (Visibility)GetValue(NumTextVisibleProperty); }
        }
        public static readonly DependencyProperty NumTextVisibleProperty =
            DependencyProperty.Register("NumTextVisible", typeof(Visibility), typeof(GameShowControl));
        /// <summary>
        /// Shows the number area and sets the radius arguments to topLeft 0, topRight 3,
        /// bottomRight 3 and bottomLeft 0, which rounds only the right-hand corners.
        /// </summary>
        private static void NumTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    if (d is GameShowControl)
                    {
                        ((GameShowControl)d).NumTextVisible = Visibility.Visible;
                        ((GameShowControl)d).TextCornorRadius = new CornerRadius(0, 3, 3, 0);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region SurvivalSurvival
        public Visibility SurvivalVisible
        {
            set { SetValue(SurvivalVisibleProperty, value); }
            get { return (Visibility)GetValue(SurvivalVisibleProperty); }
        }
        public static readonly DependencyProperty SurvivalVisibleProperty =
            DependencyProperty.Register("SurvivalVisible", typeof(Visibility), typeof(GameShowControl));

        #endregion

        #region 蓝光

        /// <summary>
        /// The same name and string type as GameInfoInClassItem.sBlueLight. A non-empty value turns
        /// BlueLightVisible on.
        /// </summary>
        public static readonly DependencyProperty sBlueLightProperty
                = DependencyProperty.Register("sBlueLight", typeof(string), typeof(GameShowControl),
                new PropertyMetadata(new PropertyChangedCallback(BlueLightCallBack)));

        public string sBlueLight
        {
            get { return (string)GetValue(sBlueLightProperty); }
            set { SetValue(sBlueLightProperty, value); }
        }

        public Visibility BlueLightVisible
        {
            set { SetValue(BlueLightVisibleProperty, value); }
            get { return (Visibility)GetValue(BlueLightVisibleProperty); }
        }
        public static readonly DependencyProperty BlueLightVisibleProperty =
            DependencyProperty.Register("BlueLightVisible", typeof(Visibility), typeof(GameShowControl));
        /// <summary>
        /// Uses the same one-way rule as the other callbacks: non-empty text shows the badge, and
        /// clearing it leaves the badge's visibility as it was.
        /// </summary>
        private static void BlueLightCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    if (d is GameShowControl)
                    {
                        (d as GameShowControl).BlueLightVisible = Visibility.Visible;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region LeftTopNormal


        /// <summary>
        /// Changes to this text drive LeftTopVisible through LeftTopNormalTextCallBack.
        /// </summary>
        public static readonly DependencyProperty LeftTopNormalTextProperty =
                            DependencyProperty.Register("LeftTopNormalText", typeof(string), typeof(GameShowControl),
                            new PropertyMetadata(new PropertyChangedCallback(LeftTopNormalTextCallBack)));

        public string LeftTopNormalText
        {
            get { return (string)GetValue(LeftTopNormalTextProperty); }
            set { SetValue(LeftTopNormalTextProperty, value); }
        }

        public Visibility LeftTopVisible
        {
            set { SetValue(LeftTopVisibleProperty, value); }
            get { return (Visibility)GetValue(LeftTopVisibleProperty); }
        }
        public static readonly DependencyProperty LeftTopVisibleProperty =
            DependencyProperty.Register("LeftTopVisible", typeof(Visibility), typeof(GameShowControl));
        /// <summary>
        /// Only sets LeftTopVisible to Visible. An empty or null value is ignored.
        /// </summary>
        private static void LeftTopNormalTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    if (d is GameShowControl)
                    {
                        (d as GameShowControl).LeftTopVisible = Visibility.Visible;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region TVCorner

        /// <summary>
        /// TVCorner is an image rather than text. Its callback still tests the string form of the
        /// new value, so a null image leaves TVCornerVisible unchanged.
        /// </summary>
        public static readonly DependencyProperty TVCornerProperty =
                            DependencyProperty.Register("TVCorner", typeof(BitmapImage), typeof(GameShowControl),
                            new PropertyMetadata(new PropertyChangedCallback(TVCornerCallBack)));

        //一个简单包装
        public BitmapImage TVCorner
        {
            get { return (BitmapImage)GetValue(TVCornerProperty); }
            set { SetValue(TVCornerProperty, value); }
        }

        public Visibility TVCornerVisible
        {
            set { SetValue(TVCornerVisibleProperty, value); }
            get { return (Visibility)GetValue(TVCornerVisibleProperty); }
        }
        public static readonly DependencyProperty TVCornerVisibleProperty =
            DependencyProperty.Register("TVCornerVisible", typeof(Visibility), typeof(GameShowControl));
        /// <summary>
        /// Any non-null image whose ToString is non-empty sets TVCornerVisible to Visible.
        /// Exceptions are swallowed.
        /// </summary>
        private static void TVCornerCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    if (d is GameShowControl)
                    {
                        (d as GameShowControl).TVCornerVisible = Visibility.Visible;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
