/*
 * Hosts the room rank panel, bound to the shared RankVM instance, and swaps its single child
 * content whenever the panel's visibility flips. On show, the view model's mode picks both the
 * starting rank kind and which child builder fills ChildLayout. On hide, the kind becomes
 * Rank_None. The expand and retract buttons only toggle bViewExpand.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomRankView.ViewModel;

namespace Zenterix.RoomRankView
{
    public partial class RankView : UserControl
    {
        public RankView()
        {
            InitializeComponent();
            this.DataContext = RankVM.Instance();
        }

        /// <summary>
        /// 显隐状态切换
        /// </summary>
        void OnRankVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is turned into text and parsed as a bool. False resets the kind and
                // stops. A value that does not parse throws into the empty catch.
                if (!bool.Parse(e.NewValue.ToString()))
                {
                    RankVM.Instance().eRankKind = RankVM.RankKind.Rank_None;
                    return;
                }
                if (RankVM.Instance().eMode == RankVM.RankMode.Mode_Normal)
                {
                    RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Week;
                    // Only index 0 is removed, so ChildLayout keeps a single child as long as it
                    // held at most one before.
                    if (ChildLayout.Children.Count > 0)
                        ChildLayout.Children.RemoveAt(0);
                    RankChild1.CreateChild(ChildLayout);
                }
                else
                {
                    // Play-together mode starts on the hourly play-together rank; every other
                    // non-normal mode starts on Rank_Hour.
                    if (RankVM.Instance().eMode == RankVM.RankMode.Mode_PlayTogether)
                        RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Play_Together_Hour;
                    else
                        RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Hour;
                    if (ChildLayout.Children.Count > 0)
                        ChildLayout.Children.RemoveAt(0);
                    JiaoYouRank.CreateChild(ChildLayout);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 展开按钮
        /// </summary>
        private void OnExpandClicked(object sender, RoutedEventArgs e)
        {
            // eRankKind is written back with its own value before bViewExpand changes; the retract
            // handler does the same.
            RankVM.Instance().eRankKind = RankVM.Instance().eRankKind;
            RankVM.Instance().bViewExpand = true;
        }

        /// <summary>
        /// 收缩按钮
        /// </summary>
        private void OnRetractClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.Instance().eRankKind;
            RankVM.Instance().bViewExpand = false;
        }
    }
}
