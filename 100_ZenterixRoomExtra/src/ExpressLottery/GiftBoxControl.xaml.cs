/*
 * Scrolls the view model's left and right gift lists like a ticker. A repeating 2500 ms timer
 * queues SwitchAnimation on the UI thread. For a list of more than three items, each tick slides
 * its panel's top margin from 0 to -70 over 0.4 s, and the next tick rotates the list by one
 * before sliding again. A list of one to three items is instead reassigned once as a fresh
 * collection, when its first item's image can be found. Unloaded detaches the handlers and drops
 * the timer.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.Converter.Interface;
using BelvaTra.Dispatcher;

namespace Zenterix.RoomExtra.ExpressLottery
{
    /// <summary>
    /// GiftBoxControl.xaml 的交互逻辑
    /// </summary>
    public partial class GiftBoxControl : UserControl
    {
        /// <summary>
        /// This initial timer is never started. Loaded replaces it whenever DataContext is
        /// non-null.
        /// </summary>
        private Timer _autoSwitchTimer = new Timer();
        private ExpressLotteryViewModel vm;

        ThicknessAnimation animation1_;
        ThicknessAnimation animation2_;
        Thickness animationFrom_ = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// Both animations run from a zero margin to a top margin of -70, lifting a panel 70 units.
        /// </summary>
        Thickness animationTo_ = new Thickness(0, (-1) * 70, 0, 0);

        public GiftBoxControl()
        {
            InitializeComponent();
            this.Loaded += GiftBoxControl_Loaded;
            this.Unloaded += GiftBoxControl_UnLoaded;
        }

        ~GiftBoxControl()
        {
        }

        /// <summary>
        /// The animation objects are kept after unloading, so a later Loaded reuses them and does
        /// not attach its Completed handlers again.
        /// </summary>
        private void GiftBoxControl_UnLoaded(object sender, RoutedEventArgs e)
        {
            if (animation1_ != null)
            {
                animation1_.Completed -= AnimationLeftCompleted;
            }
            if (animation2_ != null)
            {
                animation2_.Completed -= AnimationRightCompleted;
            }
            if (_autoSwitchTimer != null)
            {
                _autoSwitchTimer.Elapsed -= AutoSwitchTimer_Elapsed;
                _autoSwitchTimer = null;
            }
        }

        /// <summary>
        /// These per-side flags make the short-list reassignment in SwitchAnimation happen at most
        /// once per side for each control instance.
        /// </summary>
        bool isHaveShowGiftLeft_ = false;
        bool isHaveShowGiftRight_ = false;

        /// <summary>
        /// The animations are built only once. A timer is created on every Loaded that finds a
        /// non-null DataContext. If that DataContext is not an ExpressLotteryViewModel, vm is null
        /// and each tick returns at once.
        /// </summary>
        void GiftBoxControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (animation1_ == null)
                {
                    animation1_ = new ThicknessAnimation(animationFrom_, animationTo_, TimeSpan.FromSeconds(0.4));
                    animation1_.Completed += AnimationLeftCompleted;
                }
                if (animation2_ == null)
                {
                    animation2_ = new ThicknessAnimation(animationFrom_, animationTo_, TimeSpan.FromSeconds(0.4));
                    animation2_.Completed += AnimationRightCompleted;
                }
                if (this.DataContext != null)
                {
                    vm = this.DataContext as ExpressLotteryViewModel;
                    _autoSwitchTimer = new Timer();
                    // 1500 + 1000 gives one switch every 2500 ms, and AutoReset repeats it.
                    _autoSwitchTimer.Interval = 1500+ 1000;
                    _autoSwitchTimer.AutoReset = true;
                    _autoSwitchTimer.Elapsed += AutoSwitchTimer_Elapsed;
                    _autoSwitchTimer.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Elapsed fires off the UI thread, while SwitchAnimation sets Margin and starts animations
        /// on WPF elements tied to the UI thread. The work is therefore queued through
        /// DispatcherHelper.InvokeOnUIAsync.
        /// </summary>
        private void AutoSwitchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    SwitchAnimation();
                });
            }
            catch (Exception)
            {
            }
        }

        private void AnimationLeftCompleted(object sender, EventArgs eventArgs)
        {
        }

        private void AnimationRightCompleted(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// A list scrolls only when it holds more than this many items.
        /// </summary>
        const int stopLength = 3;
        /// <summary>
        /// A tick does nothing while vm is null or bGiftScrollCartoonIng is true. Each side is
        /// decided on its own, and any exception is swallowed.
        /// </summary>
        private void SwitchAnimation()
        {
            try
            {
                if ((vm == null) || vm.bGiftScrollCartoonIng)
                {
                    return;
                }
                if (vm.vLeftGiftItemList.Count > stopLength)
                {
                    // After a finished 0.4 s run, the held animation makes Margin read as
                    // animationTo_. The list is then rotated by copying items 1..n-1 and appending
                    // item 0, so [A,B,C,D] becomes [B,C,D,A]. On the very first tick the margin is
                    // still 0, so it only animates.
                    if (leftPannel.Margin == animationTo_)
                    {
                        leftPannel.Margin = new Thickness(0, 0, 0, 0);
                        ObservableCollection<GiftInfoItem> itemList = new ObservableCollection<GiftInfoItem>();
                        for(int i=1;i<vm.vLeftGiftItemList.Count;++i)
                        {
                            itemList.Add(vm.vLeftGiftItemList.ElementAt(i));
                        }
                        itemList.Add(vm.vLeftGiftItemList.ElementAt(0));
                        // The property receives a new collection instance rather than having its
                        // items moved in place.
                        vm.vLeftGiftItemList = itemList;
                    }
                    leftPannel.BeginAnimation(FrameworkElement.MarginProperty, animation1_);
                }
                else if (vm.vLeftGiftItemList.Count > 0 && !isHaveShowGiftLeft_ && PropertyImpl.GetPropertyImageById(vm.vLeftGiftItemList.ElementAt(0).iItemType) != null)
                {
                    ObservableCollection<GiftInfoItem> itemList = new ObservableCollection<GiftInfoItem>();
                    for (int i = 0; i < vm.vLeftGiftItemList.Count; ++i)
                    {
                        itemList.Add(vm.vLeftGiftItemList.ElementAt(i));
                    }
                    vm.vLeftGiftItemList = itemList;
                    isHaveShowGiftLeft_ = true;
                }


                // The right side repeats the left-side logic with its own panel, animation and
                // flag, so both lists scroll independently on the same tick.
                if (vm.vRightGiftItemList.Count > stopLength)
                {
                    if (rightPannel.Margin == animationTo_)
                    {
                        rightPannel.Margin = new Thickness(0, 0, 0, 0);
                        ObservableCollection<GiftInfoItem> itemList = new ObservableCollection<GiftInfoItem>();
                        for (int i = 1; i < vm.vRightGiftItemList.Count; ++i)
                        {
                            itemList.Add(vm.vRightGiftItemList.ElementAt(i));
                        }
                        itemList.Add(vm.vRightGiftItemList.ElementAt(0));
                        vm.vRightGiftItemList = itemList;
                    }
                    rightPannel.BeginAnimation(FrameworkElement.MarginProperty, animation2_);
                }
                
               else if (vm.vRightGiftItemList.Count > 0 && !isHaveShowGiftRight_ && PropertyImpl.GetPropertyImageById(vm.vRightGiftItemList.ElementAt(0).iItemType) != null)
                {
                    ObservableCollection<GiftInfoItem> itemList = new ObservableCollection<GiftInfoItem>();
                    for (int i = 0; i < vm.vRightGiftItemList.Count; ++i)
                    {
                        itemList.Add(vm.vRightGiftItemList.ElementAt(i));
                    }
                    vm.vRightGiftItemList = itemList;
                    isHaveShowGiftRight_ = true;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
