/*
 * Plays barrage banners one at a time on a canvas, pulling each item from the view model
 * singleton. The constructor registers this control with that view model and binds to it.
 * UpdateTopBannerLayout fills the single slot when FirstChanFree allows. ItemAnimaFinished, called
 * back by a finished banner, removes it, frees the slot and at once asks for the next item, so
 * banners chain until the view model returns null.
 */
using System;
using System.Windows.Controls;
using Zenterix.PropModule.ViewModel;
using BelvaTra;

namespace Zenterix.PropModule.Module.Banner.BarrageAdd
{
    /// <summary>
    /// BarrageAddPlayLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageAddPlayLayout : UserControl
    {
        /// <summary>
        /// Single-slot flag: false while a banner is on the canvas, so only one plays at a time.
        /// </summary>
        private bool FirstChanFree = true;

        public BarrageAddPlayLayout()
        {
            InitializeComponent();
            BarrageEasterEggVM.Instance.LayoutBarrageAdd = this;
            DataContext = BarrageEasterEggVM.Instance;
        }

        public BarrageAddLayout CreateBannerItem(object model)
        {
            try
            {
                // Exact type match, so a subclass of BarrageAddItem gets null. A null model
                // throws, is logged, and also yields null.
                if (model.GetType() == typeof(Model.BarrageAdd.BarrageAddItem))
                {
                    BarrageAddLayout layout = new BarrageAddLayout();
                    layout.DataContext = model;
                    return layout;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }

        public void UpdateTopBannerLayout()
        {
            try
            {
                if (!FirstChanFree)
                {
                    return;
                }

                // With no item the slot stays free until something calls this again.
                object model = BarrageEasterEggVM.Instance.GetBarrageAddItem();
                if (model == null)
                {
                    return;
                }

                BarrageAddLayout itemLayout = CreateBannerItem(model);
                if (itemLayout == null)
                {
                    return;
                }

                // This control is passed as the parent whose width sets where the slide-in starts.
                UserControl layout = itemLayout.InitItemLayout(ItemAnimaFinished, this);
                if (layout != null)
                {
                    // The slot is claimed only after the banner initialised; a null from
                    // InitItemLayout leaves it free and adds nothing.
                    FirstChanFree = false;
                    canvas.Children.Add(layout);
                    itemLayout.BeginAnimation();
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private void ItemAnimaFinished(UserControl item, int index)
        {
            try
            {
                // When canvas or its children are null, the removal check is skipped and the slot
                // is still freed.
                if (canvas != null && canvas.Children != null)
                {
                    if (canvas.Children.Contains(item))
                    {
                        canvas.Children.Remove(item);
                    }
                    else
                    {
                        return;
                    }
                }

                // Freeing must come before the call, since UpdateTopBannerLayout returns at once
                // while the flag is false.
                FirstChanFree = true;
                UpdateTopBannerLayout();
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        /// <summary>
        /// Queued onto the UI thread so it can be called from any thread. Items still running may
        /// later call ItemAnimaFinished, which then finds nothing to remove and leaves the slot
        /// and queue untouched.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (canvas != null && canvas.Children != null)
                        {
                            canvas.Children.Clear();
                        }

                        FirstChanFree = true;
                    }
                    catch
                    {
                    }
                });
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
    }
}
