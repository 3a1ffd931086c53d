/*
 * Shows up to two gift banners at once on a canvas, one per channel. UpdateTopBannerLayout picks
 * the lowest free channel, takes one pending entry from the GiftWorldBannerViewModel singleton,
 * builds an item through BannerItemFactory, marks the channel busy, adds the item to the canvas
 * and starts it. When an item's animation finishes, ItemAnimaFinished removes it, frees its
 * channel and immediately tries to show the next entry, so each freed channel pulls in one more
 * banner.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Factory;
using Zenterix.Utility;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner
{
    /// <summary>
    /// 顶部横幅区，可拥有2组通道，横幅Item提供
    /// </summary>
    public partial class TopBannerLayout : UserControl
    {
        //第一通道、第二通道是否空闲
        private bool FirstChanFree = true; 
        private bool SecChanFree = true;
        /// <summary>
        /// Registers itself on the view model singleton; a later instance replaces the earlier one
        /// there.
        /// </summary>
        public TopBannerLayout()
        {
            InitializeComponent();

            GiftWorldBannerViewModel.Instance().topBannerLayout = this;
        }

        //更新顶部横幅
        public void UpdateTopBannerLayout()
        {
            try
            {
                int  iIndex = GetOneFreeChanIndex();

                if (iIndex == 0)
                {//没有空闲通道
                    return;
                }

                object bannerData = GiftWorldBannerViewModel.Instance().GetOneGiftWorldBannerData();
                if (bannerData == null)
                {//没有横幅数据
                    return;
                }

                BannerItemInter bannerItem = BannerItemFactory.CreateItem(bannerData);
                if (bannerItem == null)
                {//生成横幅出错
                    return;
                }
                
                // The channel is marked busy only when initialisation returns a control. Otherwise
                // the entry already taken from the view model is not shown.
                UserControl item = bannerItem.InitItemLayout(iIndex, ItemAnimaFinished);
                if (item != null)
                {//播放横幅Item的动画
                    if (iIndex == 1)
                    {
                        FirstChanFree = false;
                    }
                    else
                    {
                        SecChanFree = false;
                    }

                    canvas.Children.Add(item);
                    bannerItem.BeginAnimation();
                    
                }
            }
            catch (System.Exception)
            {
               
            }
        }

        //得到空闲的通道，默认第一第二通道都空闲的话，期望第一通道为空闲通道
        private int GetOneFreeChanIndex()
        {
            // Returns 1 or 2 for the first free channel, preferring channel 1, or 0 when both are
            // busy.
            try
            {
                if (FirstChanFree == true)
                {
                    return 1;
                }

                if (SecChanFree == true)
                {
                    return 2;
                }
            }
            catch (System.Exception)
            {

            }

            return 0;
        }

        //横幅动画完成，横幅出现在底部之后
        private void ItemAnimaFinished(UserControl item, int index)
        {
            // Any index other than 1 frees channel 2.
            try
            {
                if (canvas != null && canvas.Children != null && canvas.Children.Contains(item) == true)
                {
                    canvas.Children.Remove(item);
                }

                //释放通道资源
                if (index == 1)
                {
                    FirstChanFree = true;
                }
                else
                {
                    SecChanFree = true;
                }

                UpdateTopBannerLayout(); //通道释放，需要尝试下多送礼横幅
            }
            catch (System.Exception)
            {
                
            }
        }
        
        //房间清理
        public void CleanEffect()
        {
            // Removes every banner and marks both channels free without waiting for their
            // completion callbacks.
            try
            {
                if (canvas != null && canvas.Children != null)
                {
                    canvas.Children.Clear();
                }

                FirstChanFree = true;
                SecChanFree = true;
            }
            catch (System.Exception)
            {
                
            }
        }

    }
}
