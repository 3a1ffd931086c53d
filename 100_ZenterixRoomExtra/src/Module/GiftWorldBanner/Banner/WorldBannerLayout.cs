/*
 * Shows up to two banners at once on the canvas and feeds them from WorldBannerViewModel.
 * UpdateTopBannerLayout picks a free slot, slot 1 before slot 2, fetches one data item, and builds
 * a GiftBannerLayout or an ActiveBannerLayout by the item's exact runtime type. It then
 * initialises the banner, adds it to the canvas, marks the slot busy, and starts it. When a
 * banner's animation finishes, ItemAnimaFinished removes it, frees its slot and calls
 * UpdateTopBannerLayout again, so each freed slot pulls the next item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Zenterix.RoomExtra.Module.GiftWorldBanner.Banner.Model;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner
{
    public partial class WorldBannerLayout : UserControl
    {
        /// <summary>
        /// A slot is false while a banner occupies it; the two flags are set in
        /// UpdateTopBannerLayout and cleared in ItemAnimaFinished and CleanEffect.
        /// </summary>
        private bool FirstChanFree = true;
        private bool SecChanFree = true;
        public WorldBannerLayout()
        {
            InitializeComponent();
            // Lets the view model reach this layout instance.
            WorldBannerViewModel.Instance.layoutWorldBanner = this;
        }
        /// <summary>
        /// Matches exact runtime types only, so a subclass is not matched; any other type gives
        /// null, and a null model throws inside the try and also gives null.
        /// </summary>
        public BannerItemBase CreateBannerItem(object model)
        {
            try
            {
                if (model.GetType() == typeof(GiftWorldBannerItem))
                {
                    return new GiftBannerLayout() { DataContext = model };
                }
                else if (model.GetType() == typeof(ZENTERIX.BannerNotice))
                {
                    return new ActiveBannerLayout() { DataContext = model };
                }
            }
			catch
			{
			}
            return null;
        }
        /// <summary>
        /// Returns 1, 2, or 0 when both slots are busy.
        /// </summary>
        private int GetOneFreeChanIndex()
        {
            try
            {
                if (FirstChanFree)
                {
                    return 1;
                }
                if (SecChanFree)
                {
                    return 2;
                }
            }
			catch
			{
			}
            return 0;
        }
        public void UpdateTopBannerLayout()
        {
            try
            {
                //找到一个空闲的通道
                var oneChanIndex = GetOneFreeChanIndex();
                if (oneChanIndex == 0)
                {
                    return;
                }
                //从VM中获取一个数据
                object model = WorldBannerViewModel.Instance.GetOneGiftWorldBannerData();
                if (model == null)
                {
                    return;
                }
                //创建一个Item
                BannerItemBase item = this.CreateBannerItem(model);
                if (item == null)
                {
                    return;
                }
                //初始化Item的动画
                var item1 = item.InitItemLayout(oneChanIndex, this.ItemAnimaFinished);
                // If initialisation fails, the slot stays free, and the item that was fetched is
                // not shown.
                if (item1 != null)
                {
                    //将标志位记为通道已经占用
                    if (oneChanIndex == 1)
                    {
                        FirstChanFree = false;
                    }
                    else
                    {
                        SecChanFree = false;
                    }
                    //添加item并开始动画
                    this.canvas.Children.Add(item1);
                    item.BeginAnimation();
                }
            }
			catch
			{
			}
        }
        /// <summary>
        /// Any index other than 1 frees slot 2, matching how GiftBannerLayout sets its top for that
        /// index.
        /// </summary>
        private void ItemAnimaFinished(UserControl item, int index)
        {
            try
            {
                //移除动画结束的item
                if ((this.canvas != null)
                    && (this.canvas.Children != null)
                    && this.canvas.Children.Contains(item))
                {
                    this.canvas.Children.Remove(item);
                }
                //将标志位记为通道空闲
                if (index == 1)
                {
                    FirstChanFree = true;
                }
                else
                {
                    SecChanFree = true;
                }
                //开始下一个item的动画
                this.UpdateTopBannerLayout();
            }
            catch
            {
			}
        }
        /// <summary>
        /// Empties the canvas and marks both slots free, so the next UpdateTopBannerLayout starts
        /// from slot 1.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                if ((this.canvas != null)
                    && (this.canvas.Children != null))
                {
                    this.canvas.Children.Clear();
                }
                FirstChanFree = true;
                SecChanFree = true;
            }
            catch
            {
			}
		}
	}
}
