/*
 * A Button that only carries display data for a recommended video: a ready-made image plus
 * nickname, attendee count and game name. Unlike the live-video controls it loads nothing from a
 * URI, so VideoIcon must be given an ImageSource by the caller or a binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zenterix.LiveInfoContainer.Model;
using System.Windows.Threading;
using Zenterix.Converter.Utility;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 推荐视频
    /// </summary>
    public class RecommendVideoCtrl : Button
    {
        public static readonly DependencyProperty VideoIconProperty =
            DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(RecommendVideoCtrl));

        public static readonly DependencyProperty NickProperty =
            DependencyProperty.Register("Nick", typeof(string), typeof(RecommendVideoCtrl));


        /// <summary>
        /// Typed as string, so the count arrives already formatted and no arithmetic or number
        /// formatting happens here.
        /// </summary>
        public static readonly DependencyProperty AttendeeCountProperty =
            DependencyProperty.Register("AttendeeCount", typeof(string), typeof(RecommendVideoCtrl));

        public static readonly DependencyProperty GameNameProperty =
            DependencyProperty.Register("GameName", typeof(string), typeof(RecommendVideoCtrl));

        static RecommendVideoCtrl()
        {
            // Selects the style keyed by this type; without it Button's template would be used and
            // these four properties would not appear.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RecommendVideoCtrl), new FrameworkPropertyMetadata(typeof(RecommendVideoCtrl)));
        }

        /// <summary>
        /// 视频显示图片
        /// </summary>
        public ImageSource VideoIcon
        {
            // Null until set, since no default value is registered.
            get { return (ImageSource)GetValue(VideoIconProperty); }
            set { SetValue(VideoIconProperty, value); }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nick
        {
            get { return (string)GetValue(NickProperty); }
            set { SetValue(NickProperty, value); }
        }

        /// <summary>
        /// 观看人数
        /// </summary>
        public string AttendeeCount
        {
            get { return (string)GetValue(AttendeeCountProperty); }
            set { SetValue(AttendeeCountProperty, value); }
        }

        /// <summary>
        /// 游戏名
        /// </summary>
        public string GameName
        {
            get { return (string)GetValue(GameNameProperty); }
            set { SetValue(GameNameProperty, value); }
        }
    }
}
