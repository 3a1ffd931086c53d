/*
 * Hosts the barrage easter-egg effect layer and registers itself with the shared
 * BarrageEasterEggVM so that view-model code can drive it. Init and ChangeLayoutVisibility show or
 * collapse the whole grid from the view model's filter flag. The video-clip playback and cleanup
 * calls queue their work on the UI thread before touching EasterEggEffectCtrl or the canvas.
 * AddNewItem puts one animated banner per model on the canvas, and ItemAnimaFinished, handed to
 * each banner, takes that banner off the canvas again. Every public entry point logs exceptions
 * instead of throwing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.PropModule.Model.BarrageEasterEgg;
using Zenterix.PropModule.ViewModel;
using BelvaTra.UI;

namespace Zenterix.PropModule.Module.BarrageEasterEgg.UI
{
    public partial class BarrageEasterEggLayout
    {
        public BarrageEasterEggLayout()
        {
            this.InitializeComponent();
            
            // A later instance overwrites this reference, so the view model only ever reaches the
            // most recently constructed layout.
            BarrageEasterEggVM.Instance.EasterEggLayout = this;
        }

        public void Init()
        {
            try
            {
                bool bOpenFilterEasterEgg = BarrageEasterEggVM.Instance.bOpenFilterEasterEgg;
                ChangeLayoutVisibility(bOpenFilterEasterEgg);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void ChangeLayoutVisibility(bool filter)
        {
            // A true filter collapses the grid so it also takes no layout space; false makes it
            // visible.
            this.EasterEggGrid.Visibility = filter ? Visibility.Collapsed : Visibility.Visible;
        }

        public void PlayEasterEggInVideoClip(string sFile)
        {
            try
            {
                // The work is queued for the UI thread so callers on any thread can start
                // playback; the inner catch covers failures raised when the queued delegate
                // actually runs.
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

        public void CleanEffect()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Null-conditional access lets cleanup run before the canvas exists
                        // without throwing.
                        canvas?.Children?.Clear();
                        EasterEggEffectCtrl.ClearData(); // Clear Video Effect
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

        public void AddNewItem(EasterEggBannerModel model)
        {
            try
            {
                // Without a canvas there is no width to measure, so the banner is silently
                // dropped.
                if (canvas == null)
                {
                    return;
                }

                // Banners start at the canvas's right edge and travel to 520 px past its left
                // edge, and speed spreads that distance over 150 steps; for example, a 1000 px
                // canvas gives (1000 + 520) / 150 ≈ 10.13.
                var leftOffset = -520;
                var speed = (canvas.ActualWidth - leftOffset) / 150;

                var layout = new EasterEggLayout
                {
                    DataContext = model,
                };
                var item = layout.InitItemLayout(canvas.ActualWidth, leftOffset, speed, ItemAnimaFinished);
                // When no item is built, nothing is added and the animation is never started.
                if (item != null)
                {
                    canvas.Children.Add(item);
                    layout.BeginAnimation(); // 开始动画
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ItemAnimaFinished(UserControl item)
        {
            try
            {
                // The Contains check ignores an item that is already gone, for example one that
                // CleanEffect cleared before its animation finished.
                if (canvas?.Children != null && canvas.Children.Contains(item))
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
}
