using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zenterix.PropModule.Model.WorldBanner;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Module.Banner.WorldBanner
{
    /// <summary>
    /// The world-banner row: plays the banners WorldBannerVM queues, one at a time. Activity
    /// banners (BannerNotice) play in ActiveBannerLayout, prop banners as a line of text.
    /// </summary>
    public class WorldBannerLayout : UserControl
    {
        private static readonly TimeSpan kPropBannerTime = TimeSpan.FromSeconds(6);

        private readonly Grid _root = new Grid();
        private bool _bFree = true;

        public WorldBannerLayout()
        {
            Content = _root;
            WorldBannerVM.Instance.LayoutWorldBanner = this;
            WorldBannerVM.Instance.MbInitUi = true;
        }

        public void UpdateTopBannerLayout()
        {
            try
            {
                if (!_bFree)
                {
                    return;
                }
                object model = WorldBannerVM.Instance.GetOneGiftWorldBannerData();
                UserControl item = CreateBannerItem(model);
                if (item == null)
                {
                    return;
                }
                _bFree = false;
                _root.Children.Add(item);
                (item as BannerItemBase)?.BeginAnimation();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private UserControl CreateBannerItem(object model)
        {
            if (model is ZENTERIX.BannerNotice)
            {
                return new ActiveBannerLayout { DataContext = model }.InitItemLayout(1, ItemFinished);
            }
            if (model is GiftWorldBannerItem gift)
            {
                UserControl item = new UserControl
                {
                    Content = new TextBlock
                    {
                        Text = string.Format("{0} 送给 {1} {2}个{3}", gift.SenderNick, gift.PresenterNick, gift.PropCount, PropBarVM.Instance.GetPropName(gift.PropId)),
                    },
                };
                DispatcherTimer timer = new DispatcherTimer { Interval = kPropBannerTime };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    ItemFinished(item, 1);
                };
                timer.Start();
                return item;
            }
            return null;
        }

        private void ItemFinished(UserControl item, int bannerIndex)
        {
            _root.Children.Remove(item);
            _bFree = true;
            UpdateTopBannerLayout();
        }

        public void CleanEffect()
        {
            _root.Children.Clear();
            _bFree = true;
        }
    }
}
