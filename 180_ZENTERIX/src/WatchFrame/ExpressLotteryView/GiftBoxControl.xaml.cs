/*
 * Scrolls the left and right gift lists in a loop. On load it builds two 0.4 s animations that
 * move a panel's top margin from 0 to -70. If a DataContext is set, it also starts a 2.5 s
 * repeating timer whose ticks run SwitchAnimation on the UI thread. For a list of more than three
 * items, each switch moves the first item to the end after a finished slide, then slides again. A
 * list of one to three items is instead reassigned once as a copy, as soon as the first item's
 * image can be looked up. Unloading detaches the handlers and drops the timer.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Zenterix.Converter.Interface;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
    /// <summary>
    /// Interaction logic for GiftBoxControl.xaml
    /// </summary>
    public partial class GiftBoxControl : UserControl
    {
        /// <summary>
        /// Replaced by a new timer in Loaded whenever a DataContext is present.
        /// </summary>
        private System.Timers.Timer _autoSwitchTimer = new System.Timers.Timer();

        /// <summary>
        /// Slide for the left panel. It is created once and reused across later loads.
        /// </summary>
        private ThicknessAnimation animation1_;
        private ThicknessAnimation animation2_;

        private Thickness animationFrom_ = new Thickness(0,0,0,0);
        /// <summary>
        /// Slide target. SwitchAnimation compares a panel's margin with this value to tell that a
        /// slide has finished.
        /// </summary>
        private Thickness animationTo_ = new Thickness(0, -70, 0, 0);

        /// <summary>
        /// Set once the short left list has been reassigned, so that reassignment happens at most
        /// once per control instance.
        /// </summary>
        private bool isHaveShowGiftLeft_ = false;
        private bool isHaveShowGiftRight_ = false;

        ExpressLotteryViewModel vm = null;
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
        /// Unhooks both animation handlers and the timer handler. The timer field is set to null,
        /// so the next Loaded creates a fresh timer.
        /// </summary>
        void GiftBoxControl_UnLoaded(object sender, RoutedEventArgs e)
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

        void GiftBoxControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The null checks stop a second Loaded from creating the animations again and
                // subscribing twice.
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

                // The timer is created only when a DataContext is present; otherwise vm stays null
                // and nothing scrolls.
                if (this.DataContext != null)
                {
                    vm = this.DataContext as ExpressLotteryViewModel;
                    
                    _autoSwitchTimer = new System.Timers.Timer();
                    // Repeats every 2.5 s. Each 0.4 s slide ends well before the next tick.
                    _autoSwitchTimer.Interval = 2500;
                    _autoSwitchTimer.AutoReset = true;
                    _autoSwitchTimer.Elapsed += AutoSwitchTimer_Elapsed;
                    _autoSwitchTimer.Start();                  
                }                
            }
            catch (Exception)
            {
            
            }
        }

        void AutoSwitchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The timer fires off the UI thread, and SwitchAnimation changes panel margins and
                // view-model collections, so the call is marshalled to the UI thread.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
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
        /// 切换滚动动画(背景和礼品2个一起切换)
        /// </summary>
        private void SwitchAnimation()
        {
            try
            {
                // Skips the whole tick while the view model reports bGiftScrollCartoonIng.
                if (vm == null || vm.bGiftScrollCartoonIng)
                    return;
                if (vm.vLeftGiftItemList.Count > 3)
                {
                    // The finished animation holds its end value, so after a slide the margin
                    // reads -70 and the list is rotated before the next slide. On the first tick
                    // the margin is 0, so only the slide runs.
                    if (leftPannel.Margin == animationTo_)
                    {
                        leftPannel.Margin = new Thickness(0, 0, 0, 0);

                        // Example: [A,B,C,D] becomes [B,C,D,A]. The result is a new collection
                        // assigned to the property, so the change notification rebinds the panel.
                        ObservableCollection<GiftInfoItem> tmpList = new ObservableCollection<GiftInfoItem>();
                        for (int i = 1; i < vm.vLeftGiftItemList.Count; i++)
                        {
                            tmpList.Add(vm.vLeftGiftItemList.ElementAt(i));
                        }
                        tmpList.Add(vm.vLeftGiftItemList.ElementAt(0));
                        vm.vLeftGiftItemList = tmpList;
                    }
                    // The animation has an explicit From value, so every slide restarts at a top
                    // margin of 0.
                    leftPannel.BeginAnimation(Grid.MarginProperty, animation1_);
                }
                else if (vm.vLeftGiftItemList.Count > 0 && !isHaveShowGiftLeft_)
                {
                    // Continues only when the image lookup for the first item's type returns
                    // non-null; otherwise the next tick tries again.
                    if (PropertyImpl.GetPropertyImageById(vm.vLeftGiftItemList.ElementAt(0).iItemType) != null)
                    {
                        // Copies the list in the same order and assigns it back, so the bound
                        // panel is rebuilt.
                        ObservableCollection<GiftInfoItem> tmpList = new ObservableCollection<GiftInfoItem>();
                        for (int i = 0; i < vm.vLeftGiftItemList.Count; i++)
                        {
                            tmpList.Add(vm.vLeftGiftItemList.ElementAt(i));
                        }
                        vm.vLeftGiftItemList = tmpList;
                        isHaveShowGiftLeft_ = true;
                    }
                }

                // Right list, handled the same way with rightPannel and animation2_.
                if (vm.vRightGiftItemList.Count > 3)
                {
                    if (rightPannel.Margin == animationTo_)
                    {
                        rightPannel.Margin = new Thickness(0, 0, 0, 0);

                        ObservableCollection<GiftInfoItem> tmpList = new ObservableCollection<GiftInfoItem>();
                        for (int i = 1; i < vm.vRightGiftItemList.Count; i++)
                        {
                            tmpList.Add(vm.vRightGiftItemList.ElementAt(i));
                        }
                        tmpList.Add(vm.vRightGiftItemList.ElementAt(0));
                        vm.vRightGiftItemList = tmpList;
                    }
                    rightPannel.BeginAnimation(Grid.MarginProperty, animation2_);
                }
                else if (vm.vRightGiftItemList.Count > 0 && !isHaveShowGiftRight_)
                {
                    if (PropertyImpl.GetPropertyImageById(vm.vRightGiftItemList.ElementAt(0).iItemType) != null)
                    {
                        // Same one-time reassignment as for the left list, guarded by
                        // isHaveShowGiftRight_.
                        ObservableCollection<GiftInfoItem> tmpList = new ObservableCollection<GiftInfoItem>();
                        for (int i = 0; i < vm.vRightGiftItemList.Count; i++)
                        {
                            tmpList.Add(vm.vRightGiftItemList.ElementAt(i));
                        }
                        vm.vRightGiftItemList = tmpList;
                        isHaveShowGiftRight_ = true;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
