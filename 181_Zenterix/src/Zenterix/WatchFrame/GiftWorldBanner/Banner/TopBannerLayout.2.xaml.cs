/*
 * Shows queued world banners on a canvas over two display channels, with at most one banner per
 * channel. UpdateTopBannerLayout takes a free channel, asks the view model for one item, builds
 * its view through BannerItemFactory, marks the channel busy, adds the view and starts its
 * animation. When an animation ends, ItemAnimaFinished removes the view, frees its channel and
 * calls UpdateTopBannerLayout again, so banners keep coming until no data is returned. CleanEffect
 * clears the canvas and frees both channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Factory;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;


namespace Zenterix.WatchFrame.GiftWorldBanner.Banner
{
    public partial class TopBannerLayout : UserControl
    {
        #region 私有变量

        /// <summary>
        /// 第一通道是否空闲
        /// </summary>
        private bool FirstChanFree = true;

        /// <summary>
        /// 第二通道是否空闲
        /// </summary>
        private bool SecChanFree = true;

        #endregion

        public TopBannerLayout()
        {
            // After the XAML loads, the control registers itself on the view model singleton. A
            // later instance replaces an earlier one there.
            InitializeComponent();

            //初始化一下
            GiftWorldBannerViewModel.Instance().topBannerLayout = this;
        }


        /// <summary>
        /// 显示内容
        /// </summary>
        public void UpdateTopBannerLayout()
        {
            try
            {

            
            //先判断是否有空闲通道
            int Chanindex = GetOneFreeChanIndex();
            // 0 means both channels are busy, and no data is fetched.
            if (Chanindex == 0)
            {
                return;
            }

            //获取广播消息
            object data = GiftWorldBannerViewModel.Instance().GetOneGiftWorldBannerData();
            if (data == null)
            {
                return;
            }
            BannerItemInter item = BannerItemFactory.CreateItem(data);
            if (item == null)
            {
                return;
            }
            // The item gets its channel index and the finish callback, so it can report which
            // channel to free when its animation ends. A null layout leaves the channel free.
            UserControl bkLayout = item.InitItemLayout(Chanindex, ItemAnimaFinished);
            //保存

            if (bkLayout != null)
            {
                if (Chanindex == 1)
                {
                    FirstChanFree = false;
                }
                else
                {
                    SecChanFree = false;
                }

                canvas.Children.Add(bkLayout);
                item.BeginAnimation();
            }
            }
            catch (System.Exception ex)
            {
               
            }

        }


        /// <summary>
        /// 获取第一个空闲可用通道、1代表第一组、2代表第二组、0代表无空闲通道
        /// </summary>
        /// <returns>1代表第一组、2代表第二组、0代表无空闲通道</returns>
        private int GetOneFreeChanIndex()
        {
            try
            {
                
                // Channel 1 is taken whenever it is free, so channel 2 is used only while channel
                // 1 is busy.
                if (FirstChanFree)
                {
                    return 1;
                }
                else if (SecChanFree)
                {
                    return 2;
                }

            }
            catch (System.Exception ex)
            {
              
            }

            return 0;
        }
        

        /// <summary>
        /// 动画播放完成、回调函数
        /// </summary>
        /// <param name="item"></param>
        /// <param name="index"></param>
        private void ItemAnimaFinished(UserControl item ,int index)
        {
            
            try
            {
            //先从父窗口移除
            if (canvas != null && canvas.Children != null && canvas.Children.Contains(item))
            {
                canvas.Children.Remove(item);
            }
            // Any index other than 1 frees channel 2.
            if (index == 1)
            {
                FirstChanFree = true;
                
            }
            else
            {
                SecChanFree = true;
            }
            // Refilling right away lets the next queued banner take the channel just freed.
            UpdateTopBannerLayout();
            }
             catch (System.Exception ex)
            {
          
            }
        }


        /// <summary>
        /// 清除banner
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                if (canvas != null && canvas.Children != null)
                {
                    canvas.Children.Clear();
                }

                // Both channels are freed whether or not their animations had finished.
                FirstChanFree = true;
                SecChanFree = true;
            }
            catch (System.Exception ex)
            {
               
            }
        }

    }
}
