/*
 * Hosts the on-screen layer for barrage easter-egg effects, with the constructor registering the
 * control on the shared BarrageEasterEggVM singleton. Video-clip eggs and clearing are queued onto
 * the UI thread asynchronously. Text items become EasterEggLayout children on the canvas, are
 * animated across it, and are removed by a completion callback. Each public entry logs exceptions
 * instead of letting them propagate. The popup parent class only loads its markup.
 */
using System;
using System.Windows;
using BelvaTra;
using BelvaTra.UI;
using System.Windows.Controls;
using Zenterix.PropModule.Model.BarrageEasterEgg;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Module.BarrageEasterEgg.UI
{
    /// <summary>
    /// BarrageEasterEggEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageEasterEggEffectCtrl
    {
        private BarrageEasterEggVM vm;


        public BarrageEasterEggEffectCtrl()
        {
            InitializeComponent();
            // The singleton holds one control reference, so a control constructed later replaces
            // this one as the effect target.
            vm = BarrageEasterEggVM.Instance;
            vm.EasterEggEffectCtrl = this;
            
        }

        /// <summary>
        /// 播放视频版彩蛋
        /// </summary>
        /// <param name="sFile"></param>
        public void PlayEasterEggInVideoClip(string sFile)
        {
            try
            {
                // The work is queued, so the caller returns before the clip starts, and failures
                // inside surface only through the inner catch.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        EasterEggEffectCtrl.InitDropItem(sFile);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 清除子窗口中当前可视的弹幕
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (canvas != null && canvas.Children != null)
                        {
                            // Children removed here are no longer on the canvas, so a later
                            // ItemAnimaFinished for them finds nothing and skips its Remove.
                            canvas.Children.Clear();
                        }

                        EasterEggEffectCtrl.ClearData();


                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }


        /// <summary>
        /// 添加新条目
        /// </summary>
        /// <param name="model"></param>
        public void AddNewItem(EasterEggBannerModel model)
        {
            try
            {
                // Unlike the other entries this one is not dispatched, so it must be called on the
                // UI thread, because it reads ActualWidth and changes Children.
                if(canvas == null)
                {
                    return;
                }

                // Because itemWidth is negative, the subtraction adds 520. A 1000-wide canvas
                // gives (1000 + 520) / 150, about 10.13.
                double itemWidth = -520;
                var animDuration = (canvas.ActualWidth - itemWidth) / 150;
                var layoutCtrl = new EasterEggLayout { DataContext = model };
                var layoutItem = layoutCtrl.InitItemLayout(canvas.ActualWidth, itemWidth, animDuration, ItemAnimaFinished);
                // InitItemLayout may return null, and in that case nothing is added and no
                // animation starts.
                if (layoutItem != null)
                {
                    canvas.Children.Add(layoutItem);
                    layoutCtrl.BeginAnimation();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// 动画结束的回调，删除弹幕
        /// </summary>
        /// <param name="item"></param>
        private void ItemAnimaFinished(UserControl item)
        {
            try
            {
                //判定该弹幕是否还在画布上
                bool isExist = false;
                // The Contains check covers an item that is already gone, for example after
                // CleanEffect cleared the canvas before the animation ended.
                if (canvas != null && canvas.Children != null)
                {
                    isExist = canvas.Children.Contains(item);
                }

                if (isExist)
                {
                    canvas.Children.Remove(item);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }
    }

    public partial class BarrageEasterEggPopupParentCtrl
    {
        public BarrageEasterEggPopupParentCtrl()
        {
            InitializeComponent();
           
        }
    }
}
