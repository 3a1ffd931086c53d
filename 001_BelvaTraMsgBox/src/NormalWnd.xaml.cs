/*
 * A modal message dialog with OK and Cancel buttons, an optional icon, a "no more" check box
 * variant, and an optional countdown that closes it. Each Show method copies settings from an
 * option object onto the controls and then blocks in ShowDialog. The click handlers and the timer
 * write bRet and bIsTimeOut before closing, and the method turns those into its return value once
 * ShowDialog comes back. The countdown runs on a System.Timers.Timer whose Elapsed event fires off
 * the UI thread, so the control changes it makes go through DispatcherHelper.InvokeOnUI.
 */
using BelvaTra.MsgBox.Option;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using BelvaTra.Dispatcher;

namespace BelvaTra.MsgBox
{
    public partial class NormalWnd : Window
    {
        /// <summary>
        /// Icons shared by every instance and filled by the first constructor call. Only Warning,
        /// Notice and Success get an image, so any other icon type leaves TipIcon.Source unchanged.
        /// </summary>
        private static readonly Dictionary<BoxIconType, BitmapImage> TipImage = new Dictionary<BoxIconType, BitmapImage>();

        /// <summary>
        /// Milliseconds left on the countdown, lowered by 1000 on each tick.
        /// </summary>
        private int iTimeOut;
        /// <summary>
        /// Set true only by OK, and read after ShowDialog returns.
        /// </summary>
        private bool bRet { get; set; }
        /// <summary>
        /// Set only when the countdown closes the window, so ShowWndMsgTimeOut can report -1
        /// instead of a plain false.
        /// </summary>
        private bool bIsTimeOut { get; set; }
        private readonly Timer timeOut = new Timer();

        public NormalWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;

            //注册超时事件
            timeOut.Elapsed += Timer_Elapsed;

            LoadTipImage();
        }

        /// <summary>
        /// Writes the remaining whole seconds onto Cancel when it is visible, otherwise onto OK.
        /// Integer division turns 2500 ms into "2s". The label uses its own fixed captions, not
        /// OkContent or CancelContent.
        /// </summary>
        private void showDownTime()
        {
            if (iTimeOut >= 0)
            {
                DispatcherHelper.InvokeOnUI(() =>
                {
                    var iTmp = iTimeOut / 1000;
                    if (BtnCancel.Visibility == Visibility.Visible)
                    {
                        BtnCancel.Content = $"取消 ({iTmp}s)";
                    }
                    else
                    {
                        BtnOk.Content = $"确认 ({iTmp}s)";
                    }
                });
            }
            else
            {
                DispatcherHelper.InvokeOnUI(() =>
                {
                    if (BtnCancel.Visibility == Visibility.Visible)
                    {
                        BtnCancel.Content = "取消";
                    }
                    else
                    {
                        BtnOk.Content = "确认";
                    }
                });
            }
        }

        /// <summary>
        /// Runs on a timer thread once a second. Starting from iTimeOut 3000, the label shows 3s,
        /// then 2s, then 1s. The third tick reaches 0 and closes the box about three seconds after
        /// it opened.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            iTimeOut -= 1000;
            //如果倒计时小于0，弹出框关闭
            if (iTimeOut > 0)
            {
                showDownTime();
            }
            else
            {
                DispatcherHelper.InvokeOnUI(() =>
                {
                    // Stopping the timer keeps later ticks from firing after the close. bRet is
                    // forced false so a timeout never counts as OK.
                    timeOut.Stop();
                    bRet = false;
                    bIsTimeOut = true;
                    Close();
                });
            }
        }

        /// <summary>
        /// Returns -1 when the countdown closed the box and 1 for OK. Returns 0 for Cancel, the
        /// close button, a null option or an exception.
        /// </summary>
        public int ShowWndMsgTimeOut(MessageBoxTimeOutOption cmd)
        {
            try
            {
                if (null == cmd)
                {
                    return 0;
                }

                // With HasOwner, the dialog is owned by pWnd, or by the main window when pWnd is
                // null, so it stays above that window.
                if (cmd.HasOwner)
                {
                    Owner = cmd.pWnd ?? Application.Current.MainWindow;
                }

                timeOut.Stop();
                // A timeout of 0 or less leaves the countdown timer stopped.
                if (cmd.iTimeOut > 0)
                {
                    timeOut.Interval = 1000;		//设置计时器事件间隔执行时间
                    iTimeOut = cmd.iTimeOut;
                    showDownTime();
                    timeOut.Start();
                }

                BtnCancel.Visibility = cmd.CancelVisible ? Visibility.Visible : Visibility.Hidden;
                MsgBlock.Text = cmd.MsgText;
                BtnOk.Content = cmd.OkContent;
                BtnCancel.Content = cmd.CancelContent;

                // Called again after the captions are written, so the countdown text, not the
                // option's caption, ends up on the button.
                showDownTime();

                TitleLabel.Content = cmd.TitleText;
                TipIcon.Visibility = cmd.IconVisible ? Visibility.Visible : Visibility.Hidden;
                if (cmd.TextLineHeight > 0)
                {
                    MsgBlock.LineHeight = cmd.TextLineHeight;
                }

                if (TipImage != null &&
                    TipImage.ContainsKey(cmd.IconType))
                {
                    TipIcon.Source = TipImage[cmd.IconType];
                }

                // Blocks here, still pumping messages, until a button or the timer closes the
                // window.
                ShowDialog();

                return bIsTimeOut
                           ? -1
                           : (bRet ? 1 : 0);
            }
            catch (Exception ex)
            {
            }

            return 0;
        }

        public bool ShowWndNormal(MessageBoxOption cmd)
        {
            try
            {
                if (null == cmd)
                {
                    return false;
                }

                if (cmd.HasOwner)
                {
                    Owner = cmd.pWnd ?? Application.Current.MainWindow;
                }

                BtnCancel.Visibility = cmd.CancelVisible ? Visibility.Visible : Visibility.Hidden;
                MsgBlock.Text = cmd.MsgText;
                BtnOk.Content = cmd.OkContent;
                BtnCancel.Content = cmd.CancelContent;
                TitleLabel.Content = cmd.TitleText;
                TipIcon.Visibility = cmd.IconVisible ? Visibility.Visible : Visibility.Hidden;
                if (cmd.TextLineHeight > 0)
                {
                    MsgBlock.LineHeight = cmd.TextLineHeight;
                }

                if (null != TipImage &&
                    TipImage.ContainsKey(cmd.IconType))
                {
                    TipIcon.Source = TipImage[cmd.IconType];
                }

                // Topmost keeps the box above other windows, including ones not owned by this
                // application.
                Topmost = true;
                ShowDialog();

                return bRet;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Shows the message with OK only and the "no more" check box. The return value is the
        /// check box state, not which button closed the box.
        /// </summary>
        public bool ShowWndWithOnce(MessageBoxOnceOption opt)
        {
            try
            {
                if (null == opt)
                {
                    return false;
                }

                Owner = Application.Current.MainWindow;
                BtnCancel.Visibility = Visibility.Hidden;
                NoMoreCkeckBox.Visibility = Visibility.Visible;
                MsgBlock.Text = opt.MsgText;

                ShowDialog();

                if (NoMoreCkeckBox.IsChecked == true)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// The result is a bit set: 1 means OK and 2 means NoMoreCkeckBoxEx was ticked. Ticked and
        /// OK gives 3, ticked and closed gives 2, and unticked gives 1 or 0.
        /// </summary>
        public int ShowWndWithOnceEx(MessageBoxOnceExOption opt)
        {
            int retVal = 0;

            try
            {
                if (null == opt)
                {
                    return 0;
                }

                Owner = Application.Current.MainWindow;
                NoMoreExStackPanel.Visibility = Visibility.Visible;
                NoMoreCkeckBox.Visibility = Visibility.Hidden;
                BtnCancel.Visibility = Visibility.Visible;
                MsgBlock.Text = opt.MsgText;
                MsgBlock.Height = 35;

                ShowDialog();

                if (NoMoreCkeckBoxEx.IsChecked == true)
                {
                    return (2 | (bRet ? 1 : 0));
                }
            }
            catch (Exception ex)
            {
            }

            if (!bRet)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Fills the shared table only while it is empty, so later windows reuse the same
        /// BitmapImage objects. The pack URIs point at images embedded in the BelvaTra.MsgBox
        /// assembly.
        /// </summary>
        private void LoadTipImage()
        {
            try
            {
                if (null != TipImage &&
                    TipImage.Count == 0)
                {
                    TipImage.Add(BoxIconType.Warning, new BitmapImage(new Uri($"pack://application:,,,/BelvaTra.MsgBox;Component/Resource/warning_red.png")));
                    TipImage.Add(BoxIconType.Notice, new BitmapImage(new Uri($"pack://application:,,,/BelvaTra.MsgBox;Component/Resource/warning_blue.png")));
                    TipImage.Add(BoxIconType.Success, new BitmapImage(new Uri($"pack://application:,,,/BelvaTra.MsgBox;Component/Resource/warning_green.png")));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Pressing the left button on any part that doesn't handle the press drags the window.
        /// DragMove throws unless the button is down, which is why the state is checked first.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// bRet is written before Close, so the blocked Show method reads it as soon as ShowDialog
        /// returns.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = true;
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Any close other than OK leaves bRet false. bIsTimeOut stays false, so ShowWndMsgTimeOut
        /// returns 0 for this close.
        /// </summary>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = false;
                Close();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
