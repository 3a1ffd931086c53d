/*
 * Code-behind for a popup window whose radio controls edit three barrage settings on the shared
 * WatchViewModel: view mode (0–3), transparency (0–2) and font size (0–2). Each Checked handler
 * writes the chosen number to the view model, runs BarrageViewModeCmd, and calls RefreshChecked so
 * every radio matches the model again. Each Click handler only posts a ClickEvent report with a
 * path-like key through CommImpl.Impl. The window hides itself 300 ms after the mouse leaves,
 * unless the mouse has come back or is over the video control's barrage button. It also hides
 * whenever the main window moves or changes visibility.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.Ui;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using System.Windows.Threading;
using System.Windows.Interop;
using Zenterix.WatchFrame.ViewModel;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdReport;
using CmdReport = Zenterix.MessageBus.CmdReport;

using System.Timers;
namespace Zenterix.WatchFrame.BarrageMenu
{
    /// <summary>
    /// BarrageSettingMenu.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageSettingMenu : Window
    {
        /// <summary>
        /// Set on MouseEnter but cleared only when the leave timer fires, not on MouseLeave, so it
        /// stays true during the 300 ms grace period after leaving.
        /// </summary>
        public bool IsMouseEnter {get; set;}

        /// <summary>
        /// One-shot delay before hiding after the mouse leaves. Its Elapsed event runs off the UI
        /// thread, so LeaveTimeEvent marshals back to the dispatcher.
        /// </summary>
        private System.Timers.Timer _levaveTime = new System.Timers.Timer(300);

        private WatchViewModel vm;

        /// <summary>
        /// Supplied through SetVideoCtrl and read by LeaveTimeEvent. It must be set before the
        /// mouse first leaves this window, because the timer handler asks it whether the pointer is
        /// on the barrage button.
        /// </summary>
        private VideoControlLayout videoCtrl;

        public BarrageSettingMenu()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            // Uses the singleton view model, so settings chosen here are the same values that
            // other views bound to WatchViewModel read.
            vm = Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance();
            this.DataContext = vm;

            this.Loaded += new RoutedEventHandler(BarrageSettingMenu_Loaded);
            this.MouseEnter += new MouseEventHandler(BarrageSettingMenu_MouseEnter);
            this.MouseLeave += new MouseEventHandler(BarrageSettingMenu_MouseLeave);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(BarrageSettingMenu_IsVisibleChanged);
            _levaveTime.Interval = 300;
            // With AutoReset off, each Start fires Elapsed once, so one leave produces at most one
            // hide attempt.
            _levaveTime.AutoReset = false;
            _levaveTime.Elapsed += new System.Timers.ElapsedEventHandler(LeaveTimeEvent);
            // Must run after InitializeComponent, because it writes to the named radio controls
            // that the XAML creates.
            RefreshChecked();

        }

        private void BarrageSettingMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Resyncing on every show and hide keeps the radios in line with changes made to the
            // view model while the menu was hidden.
            RefreshChecked();

        }
        public void SetVideoCtrl(VideoControlLayout ctrl)
        {
            videoCtrl = ctrl;
        }
        void BarrageSettingMenu_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hooks the application's main window so that moving it, showing it or hiding it
                // hides this menu. If there is no main window, nothing is hooked, and any
                // exception here is discarded.
                System.Windows.Window mainwnd = System.Windows.Application.Current.MainWindow;
                if (mainwnd != null)
                {
                    mainwnd.LocationChanged += new EventHandler(MainWnd_LocationChanged);
                    mainwnd.IsVisibleChanged += new DependencyPropertyChangedEventHandler(MainWnd_IsVisibleChanged);
                }
            }
            catch (Exception ex)
            {
            }
           
        }

         void BarrageSettingMenu_MouseEnter(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stopping the timer cancels a hide that was scheduled by a leave less than 300 ms
                // ago.
                _levaveTime.Stop();
                IsMouseEnter = true;
            }
            catch{}
        }

         void BarrageSettingMenu_MouseLeave(object sender, RoutedEventArgs e)
         {
             try
             {
                 // Stop followed by Start restarts the countdown, so repeated leave events push
                 // the hide back to 300 ms after the last one.
                 _levaveTime.Stop();
                 _levaveTime.Start();
             }
             catch { }
         }
        private void LeaveTimeEvent(object source, ElapsedEventArgs e)
        {
            // Elapsed arrives on a thread-pool thread, but the window and IsMouseEnter are changed
            // on the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(()=> 
            {
                IsMouseEnter = false;
                // The menu stays visible if the pointer went onto the video control's barrage
                // button. For example, leaving toward that button keeps it open, while leaving
                // anywhere else hides it after 300 ms.
                if (!videoCtrl.IsBarrageBtnEnter)
                {
                    this.Hide();
                }
            }));
            
        }
        void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // A move of the main window hides the menu at once, without the leave delay.
                this.Hide();
            }
            catch (Exception ex)
            {
            }
        }
        void MainWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                this.Hide();
            }
            catch (Exception ex)
            {
            }
         }
         void RefreshChecked()
         {
             try
             {
                 if (vm != null)
                 {
                     // Each group checks only the radio whose number equals the model value. A
                     // value outside the group's range leaves every radio in that group unchecked.
                     modeTop.IsChecked = (vm.iBarrageViewMode == 0);
                     modeHalf.IsChecked = (vm.iBarrageViewMode == 1);
                     modeFull.IsChecked = (vm.iBarrageViewMode == 2);
                     modeGreatFull.IsChecked = (vm.iBarrageViewMode == 3);

                     transLow.IsChecked = (vm.iBarrageTransparentMode == 0);
                     transMid.IsChecked = (vm.iBarrageTransparentMode == 1);
                     transHig.IsChecked = (vm.iBarrageTransparentMode == 2);

                     // Font size numbers do not follow control order: Low is 1, Mid is 0 and Hig
                     // is 2, the same mapping BarrageFontSize_Checked writes.
                     fontSizeLow.IsChecked = (vm.iBarrageFontSizeOpacity == 1);
                     fontSizeMid.IsChecked = (vm.iBarrageFontSizeOpacity == 0);
                     fontSizeHig.IsChecked = (vm.iBarrageFontSizeOpacity == 2);
                 }
             }
             catch (Exception a)
             {
                 // Failures here are logged by posting a TafLog through the message bus instead of
                 // being rethrown.
                 TafLog l = new TafLog(a.Message.ToString(),false);
                 CommImpl.Impl.PostMessage(l);
             }
         }

         private void BarrageUpPartMode_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 // These four Click handlers do the whole job in one step: set the mode, apply it,
                 // resync the radios and post a report. Their keys match those that
                 // BarrageMode_Click sends for the same mode number.
                 this.vm.iBarrageViewMode = 0;
                 // The command always receives 0. The chosen mode reaches it through
                 // iBarrageViewMode, set on the line before on the same singleton.
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 RefreshChecked();
                 CmdReport.ClickEvent c = new ClickEvent();
                 c.sEventKey = "Audience/LiveRoom/BarrageSet/Position/Up";
                 CommImpl.Impl.PostMessage(c);
             }
             catch
             {
             }
         }

         private void BarrageHalfMode_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 this.vm.iBarrageViewMode = 1;
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 RefreshChecked();
                 CmdReport.ClickEvent c = new ClickEvent();
                 c.sEventKey = "Audience/LiveRoom/BarrageSet/Position/Half-screen";
                 CommImpl.Impl.PostMessage(c);
             }
             catch
             {
             }
         }

         private void BarrageFullMode_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 this.vm.iBarrageViewMode = 2;
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 RefreshChecked();
                 CmdReport.ClickEvent c = new ClickEvent();
                 c.sEventKey = "Audience/LiveRoom/BarrageSet/Position/Fullscreen";
                 CommImpl.Impl.PostMessage(c);
             }
             catch
             {
             }
         }

         private void BarrageGrateFullMode_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 this.vm.iBarrageViewMode = 3;
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 RefreshChecked();
                 CmdReport.ClickEvent c = new ClickEvent();
                 c.sEventKey = "Audience/LiveRoom/BarrageSet/Position/MassiveFullscreen";
                 CommImpl.Impl.PostMessage(c);
             }
             catch
             {
             }
         }

         //数据绑定
         private void BarrageMode_Checked(object sender, RoutedEventArgs e)
         {
             try
             {

                 // Only ImageTextRadio senders are handled, and the setting is chosen by the
                 // control's XAML Name, so each control's Name must stay one of the strings tested
                 // below.
                 Ui.ImageTextRadio s = sender as Ui.ImageTextRadio;
                 if (s == null)
                     return;
                 if (s.Name == "modeGreatFull")
                 {
                     vm.iBarrageViewMode = 3;
                 }
                 else if (s.Name == "modeFull")
                 {
                     vm.iBarrageViewMode = 2;
                 }
                 else if (s.Name == "modeHalf")
                 {
                     vm.iBarrageViewMode = 1;
                 }
                 else if (s.Name == "modeTop")
                 {
                     vm.iBarrageViewMode = 0;
                 }
                 // Runs even when the name matched none of the four, in which case it reapplies
                 // the current mode unchanged.
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 // Unchecks the other radios in the group so they match the new value.
                 RefreshChecked();
               
             }
             catch (Exception a)
             { }
         }

         private void BarrageMode_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 // Click handlers only report. The setting itself is changed by the matching
                 // Checked handler.
                 Ui.ImageTextRadio s = sender as Ui.ImageTextRadio;
                 if (s == null)
                     return;

                 String key = "";
                 if (s.Name == "modeGreatFull")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Position/MassiveFullscreen";
                 }
                 else if (s.Name == "modeFull")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Position/Fullscreen";
                 }
                 else if (s.Name == "modeHalf")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Position/Half-screen";
                 }
                 else if (s.Name == "modeTop")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Position/Up";
                 }

                 // An empty key means the sender's name matched no mode, so no report is posted.
                 if (key.Length > 0)
                 {
                     CmdReport.ClickEvent c = new ClickEvent();
                     c.sEventKey = key;
                     CommImpl.Impl.PostMessage(c);
                 }
             }
             catch
             { }
         }

         //数据绑定
         private void BarrageTransparentMode_Checked(object sender, RoutedEventArgs e)
         {
             try
             {

                 Ui.ImageTextRadio s = sender as Ui.ImageTextRadio;
                 if (s == null)
                     return;
                 if (s.Name == "transLow")
                 {
                     // Transparency numbers follow control order: Low 0, Mid 1, Hig 2.
                     vm.iBarrageTransparentMode = 0;
                 }
                 else if (s.Name == "transMid")
                 {
                     vm.iBarrageTransparentMode = 1;
                 }
                 else if (s.Name == "transHig")
                 {
                     vm.iBarrageTransparentMode = 2;
                 }
                 // Transparency and font size changes are applied through the same
                 // BarrageViewModeCmd as view mode, again with argument 0.
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 RefreshChecked();

             }
             catch (Exception a)
             { }
         }
         private void BarrageTransparentMode_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 Ui.ImageTextRadio s = sender as Ui.ImageTextRadio;
                 if (s == null)
                     return;
                 String key = "";
                 if (s.Name == "transLow")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Transparency/Low";
                 }
                 else if (s.Name == "transMid")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Transparency/Middle";
                 }
                 else if (s.Name == "transHig")
                 {
                     key = "Audience/LiveRoom/BarrageSet/Transparency/High";
                 }
                 // As with position, a name outside the three known ones posts nothing.
                 if (key.Length > 0)
                 {
                     CmdReport.ClickEvent c = new ClickEvent();
                     c.sEventKey = key;
                     CommImpl.Impl.PostMessage(c);
                 }
             }
             catch
             { }
         }
         //数据绑定
         private void BarrageFontSize_Checked(object sender, RoutedEventArgs e)
         {
             try
             {

                 Ui.ImageTextRadio s = sender as Ui.ImageTextRadio;
                 if (s == null)
                     return;
                 if (s.Name == "fontSizeLow")
                 {
                     // Low stores 1 and Mid stores 0, unlike transparency numbering;
                     // RefreshChecked reads this same mapping back.
                     vm.iBarrageFontSizeOpacity = 1;
                 }
                 else if (s.Name == "fontSizeMid")
                 {
                     vm.iBarrageFontSizeOpacity = 0;
                 }
                 else if (s.Name == "fontSizeHig")
                 {
                     vm.iBarrageFontSizeOpacity = 2;
                 }
                 Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().BarrageViewModeCmd.Execute(0);
                 RefreshChecked();

             }
             catch (Exception a)
             { }
         }
         private void BarrageFontSize_Click(object sender, RoutedEventArgs e)
         {
             try
             {
                 Ui.ImageTextRadio s = sender as Ui.ImageTextRadio;
                 if (s == null)
                     return;
                 String key = "";
                 if (s.Name == "fontSizeLow")
                 {
                     key = "Audience/LiveRoom/BarrageSet/FontSize/Low";
                 }
                 else if (s.Name == "fontSizeMid")
                 {
                     key = "Audience/LiveRoom/BarrageSet/FontSize/Middle";
                 }
                 else if (s.Name == "fontSizeHig")
                 {
                     key = "Audience/LiveRoom/BarrageSet/FontSize/High";
                 }
                 // Keys sent here name the size level, independent of the stored number; for
                 // example, fontSizeMid reports Middle while storing 0.
                 if (key.Length > 0)
                 {
                     CmdReport.ClickEvent c = new ClickEvent();
                     c.sEventKey = key;
                     CommImpl.Impl.PostMessage(c);
                 }
             }
             catch
             { }
         }
    }
}
