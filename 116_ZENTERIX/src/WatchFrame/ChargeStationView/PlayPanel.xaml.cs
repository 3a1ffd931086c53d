/*
 * Code-behind for a user control that drives timed display state in ChargeStationViewModel. On
 * load it gives the view model its PlayCombo control and starts a one-second timer. That timer
 * recomputes the big-award and prize-pool countdowns from stored tick counts and calls
 * ShowNextPrize once more than five seconds have passed since iSmallAwardShowTick. On unload it
 * stops that timer and clears the control reference. A second, 500 ms timer, started when the
 * pointer enters the question image, hides the question tips only once the pointer is over neither
 * the image nor the tips grid.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using GalaSoft.MvvmLight.Threading;

using Zenterix.WatchFrame.ChargeStationView.ViewModel;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// Interaction logic for PlayPanel.xaml
    /// </summary>
    public partial class PlayPanel : UserControl {
        /// <summary>
        /// One-second timer for the countdowns and prize rotation; its interval and Elapsed handler
        /// are set in the Loaded handler, not here.
        /// </summary>
        private System.Timers.Timer _checkTimer = new System.Timers.Timer();
        private System.Timers.Timer _tHoverTimer = new System.Timers.Timer();

        ChargeStationViewModel vm;

        /// <summary>
        /// Hover flags set by the mouse handlers and read by HoverTimer_Elapsed, which runs on the
        /// UI thread.
        /// </summary>
        public bool bHoverQuestionImg = false;
        public bool bHoverQuestionTipsGrid = false;
        public PlayPanel() {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PlayPanel_Loaded);
            this.Unloaded += new RoutedEventHandler(PlayPanel_UnLoaded);
            // AutoReset keeps its default of true, so once started the timer keeps checking every
            // 500 ms until HoverTimer_Elapsed stops it.
            _tHoverTimer.Interval = 500;
            _tHoverTimer.Elapsed += new ElapsedEventHandler(HoverTimer_Elapsed);
        }

        private void PlayPanel_Loaded(object sender, RoutedEventArgs e) {
            try {
                if(DataContext != null) {
                    vm = DataContext as ChargeStationViewModel;
                    vm._playComboCtrl = PlayCombo;
                    vm.setCombo();
                    _checkTimer.Interval = 1000;
                    _checkTimer.Elapsed += new ElapsedEventHandler(CheckTimer_Elapsed);
                    _checkTimer.Start();
                }
            } catch {
            }
        }
        /// <summary>
        /// The timer is stopped only when vm is set, which mirrors Loaded, where the timer is
        /// started only after vm is assigned.
        /// </summary>
        private void PlayPanel_UnLoaded(object sender, RoutedEventArgs e) {
            try {
                if(vm != null) {
                    _checkTimer.Stop();
                    vm._playComboCtrl = null;
                }
            }catch {
            }
        }

        #region Timer Event
        private void HoverTimer_Elapsed(object sender, ElapsedEventArgs e) {
            try {
                // Elapsed fires on a thread-pool thread, so the hover check and the vm update are
                // marshalled to the UI thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() => {
                    try {
                        // If either flag is still true, the tips stay shown and the check repeats
                        // on the next tick.
                        if(!bHoverQuestionImg && !bHoverQuestionTipsGrid) {
                            _tHoverTimer.Stop();
                            if(vm != null) {
                                vm.bIsShowQuestion = false;
                            }
                        }
                    }
                    catch {
                    }
                });
            } catch {
            }
        }

        #endregion

        #region Mouse Event

        /// <summary>
        /// The tips are shown at once, but hiding is left to the hover timer. That lets the pointer
        /// move from the image onto the tips grid without the tips closing.
        /// </summary>
        private void QuestionImg_MouseEnter(object sender, MouseEventArgs e) {
            try {
                bHoverQuestionImg = true;
                vm.bIsShowQuestion = true;
                _tHoverTimer.Start();
            } catch(Exception ex) {
                Zenterix.MessageBus.CmdLog.TafLog reqwe = new MessageBus.CmdLog.TafLog(ex.Message.ToString());
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqwe);
            }
        }

        private void QuestionImg_MouseLeave(object sender, MouseEventArgs e) {
            try {
                // Only the flag is cleared here; the hover timer decides when to hide the tips.
                bHoverQuestionImg = false;
            } catch(Exception ex) {
                Zenterix.MessageBus.CmdLog.TafLog reqwe = new MessageBus.CmdLog.TafLog(ex.Message.ToString());
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqwe);
            }
        }

        private void QuestionTipsGrid_MouseEnter(object sender, MouseEventArgs e) {
            // Being over the tips grid keeps them shown even after the pointer has left the image.
            bHoverQuestionTipsGrid = true;
        }

        private void QuestionTipsGrid_MouseLeave(object sender, MouseEventArgs e) {
            bHoverQuestionTipsGrid = false;
        }
        #endregion

        #region Timer Event

        private void CheckTimer_Elapsed(object sender, ElapsedEventArgs e) {
            try {
                // The view model fields are read and written on the UI thread, not on the timer's
                // thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() => {
                    try {
                        if(vm.iBigAwardRemainOrg > 0) {
                            // The elapsed milliseconds are cast to int and then divided by 1000,
                            // which truncates. For example, with Org 60, a stored tick of 10,000
                            // and now at 25,500, the result is 60 - 15 = 45.
                            vm.iBigAwardRemainTime = vm.iBigAwardRemainOrg - (int)(Win32.GetTickCount64() - vm.iBigAwardRemainTick) / 1000;
                            if(vm.iBigAwardRemainTime < 0) {
                                vm.iBigAwardRemainTime = 0;
                                // Zeroing Org stops further recomputation, because the outer check
                                // requires Org > 0.
                                vm.iBigAwardRemainOrg = 0;
                            }
                        }
                        if(vm.iBigAwardPoolCountDownOrg > 0) {
                            // Same computation as above, applied to the prize-pool countdown
                            // fields.
                            vm.iBigAwardPoolCountDownSeconds = vm.iBigAwardPoolCountDownOrg - (int)(Win32.GetTickCount64() - vm.iBigAwardPoolCountDownTick) / 1000;
                            if(vm.iBigAwardPoolCountDownSeconds < 0) {
                                vm.iBigAwardPoolCountDownSeconds = 0;
                                vm.iBigAwardPoolCountDownOrg = 0;
                            }
                        }
                        // The comparison is in milliseconds, and ShowNextPrize is called on every
                        // one-second tick for as long as more than 5000 ms have passed since
                        // iSmallAwardShowTick.
                        if(Win32.GetTickCount64() - vm.iSmallAwardShowTick > 5 * 1000) {
                            vm.ShowNextPrize();
                        }
                    }
                    catch(Exception ex) {
                        Zenterix.MessageBus.CmdLog.TafLog reqwe = new MessageBus.CmdLog.TafLog(ex.Message.ToString());
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqwe);
                    }
                });
            }
            catch {
            }
        }
        #endregion
    }
}
