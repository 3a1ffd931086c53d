/*
 * Declares a ranking control whose state is six dependency properties: a rank name, an item list,
 * a height, a hover brush, a background color and a top icon. The static constructor registers
 * them, and each CLR property only wraps GetValue and SetValue. Values set by binding and values
 * set by code therefore land in the same store. The class registers no change callbacks, so the
 * style found through its default style key decides how these values are drawn.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.GameCenter.View.GameRank.Model;

namespace Zenterix.GameCenter.View.GameRank.UI
{
    internal class GameRankCtrl : UserControl
    {
        public static readonly DependencyProperty RankNameProperty;
        public static readonly DependencyProperty RankInfoProperty;
        public static readonly DependencyProperty RankHeightProperty;
        public static readonly DependencyProperty RankHoverColorProperty;
        public static readonly DependencyProperty RankLinearColorProperty;
        public static readonly DependencyProperty TopGameIconProperty;

        /// <summary>
        /// A registration with no metadata takes the type's default as its default value: null for
        /// the string, list, brush and image, and 0.0 for RankHeight.
        /// </summary>
        static GameRankCtrl()
        {
            RankNameProperty = DependencyProperty.Register(
                "RankName",
                typeof(string),
                typeof(GameRankCtrl));

            RankInfoProperty = DependencyProperty.Register(
                "RankInfo",
                typeof(IEnumerable<GameRankItem>),
                typeof(GameRankCtrl));

            RankHeightProperty = DependencyProperty.Register(
                "RankHeight",
                typeof(double),
                typeof(GameRankCtrl));

            RankHoverColorProperty = DependencyProperty.Register(
                "RankHoverColor",
                typeof(SolidColorBrush),
                typeof(GameRankCtrl));

            // This is the only property given an explicit default, Transparent.
            RankLinearColorProperty = DependencyProperty.Register(
                "RankLinearColor",
                typeof(Color),
                typeof(GameRankCtrl),
                new PropertyMetadata(Colors.Transparent));

            TopGameIconProperty = DependencyProperty.Register(
                "TopGameIcon",
                typeof(BitmapImage),
                typeof(GameRankCtrl));

            // Overriding the default style key makes WPF look up a style keyed by GameRankCtrl, so
            // the control's template comes from that style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameRankCtrl), new FrameworkPropertyMetadata(typeof(GameRankCtrl)));
        }

        /// <summary>
        /// 榜单名称
        /// </summary>
        public string RankName
        {
            get => (string)GetValue(RankNameProperty);
            set => SetValue(RankNameProperty, value);
        }

        /// <summary>
        /// 榜单游戏列表
        /// </summary>
        public IEnumerable<GameRankItem> RankInfo
        {
            // Any IEnumerable of GameRankItem is accepted, such as the view model's
            // ObservableCollection lists. The property holds the reference it is given.
            get => (IEnumerable<GameRankItem>)GetValue(RankInfoProperty);
            set => SetValue(RankInfoProperty, value);
        }

        /// <summary>
        /// 榜单高度
        /// </summary>
        public double RankHeight
        {
            get => (double)GetValue(RankHeightProperty);
            set => SetValue(RankHeightProperty, value);
        }

        /// <summary>
        /// 榜单卡片悬停背景色
        /// </summary>
        public SolidColorBrush RankHoverColor
        {
            get => (SolidColorBrush)GetValue(RankHoverColorProperty);
            set => SetValue(RankHoverColorProperty, value);
        }

        /// <summary>
        /// 榜单卡片背景色
        /// </summary>
        public Color RankLinearColor
        {
            get => (Color)GetValue(RankLinearColorProperty);
            set => SetValue(RankLinearColorProperty, value);
        }

        /// <summary>
        /// 榜单头部游戏logo
        /// </summary>
        public BitmapImage TopGameIcon
        {
            get => (BitmapImage)GetValue(TopGameIconProperty);
            set => SetValue(TopGameIconProperty, value);
        }
    }
}
