/*
 * A templated WPF control that holds a seat user's display data as dependency properties and
 * drives a nameplate carousel. Setting IconLevel mirrors the number into IconLevelText for
 * binding. Setting NamePlateUrl downloads the plate image and publishes it through NamePlateImage
 * and ShowNamePlate. It then either stops the carousel or schedules it to start after a delay. The
 * start and stop actions are protected fields that a derived view fills in. _taskId tracks the
 * single pending delayed start, so each new URL cancels the previous one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BelvaTra.Tools;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.LocalUI.SeatUserInfo
{
    public class SeatUserInfoCtrl : UserControl
    {
        static SeatUserInfoCtrl()
        {
            // Points the default style key at this type, so the control takes its template from a
            // style keyed by SeatUserInfoCtrl rather than from UserControl's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeatUserInfoCtrl), new FrameworkPropertyMetadata(typeof(SeatUserInfoCtrl)));
        }

        public static readonly DependencyProperty NickNameProperty =
          DependencyProperty.Register("NickName", typeof(string), typeof(SeatUserInfoCtrl));

        public string NickName
        {
            get { return (string)GetValue(NickNameProperty); }
            set { SetValue(NickNameProperty, value); }
        }

        public static readonly DependencyProperty NobleLevelProperty =
         DependencyProperty.Register("NobleLevel", typeof(int), typeof(SeatUserInfoCtrl));

        public int NobleLevel
        {
            get { return (int)GetValue(NobleLevelProperty); }
            set { SetValue(NobleLevelProperty, value); }
        }

        public static readonly DependencyProperty ShowIconProperty =
          DependencyProperty.Register("ShowIcon", typeof(bool), typeof(SeatUserInfoCtrl));

        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }

        public static readonly DependencyProperty IconKeyProperty =
          DependencyProperty.Register("IconKey", typeof(string), typeof(SeatUserInfoCtrl));

        public string IconKey
        {
            get { return (string)GetValue(IconKeyProperty); }
            set { SetValue(IconKeyProperty, value); }
        }

        public static readonly DependencyProperty IconLevelProperty =
          DependencyProperty.Register("IconLevel", typeof(int), typeof(SeatUserInfoCtrl),
              new PropertyMetadata(OnIconLevelPropertyChanged));

        public int IconLevel
        {
            get { return (int)GetValue(IconLevelProperty); }
            set { SetValue(IconLevelProperty, value); }
        }
        /// <summary>
        /// Keeps IconLevelText in step with IconLevel as its string form; for example, IconLevel 12
        /// gives IconLevelText "12". Nothing is set if the sender is not a SeatUserInfoCtrl.
        /// </summary>
        private static void OnIconLevelPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                var ctrl = sender as SeatUserInfoCtrl;
                if (ctrl != null)
                {
                    ctrl.IconLevelText = e.NewValue.ToString();
                }
            }
        }

        public static readonly DependencyProperty IconLevelTextProperty =
          DependencyProperty.Register("IconLevelText", typeof(string), typeof(SeatUserInfoCtrl));

        public string IconLevelText
        {
            get { return (string)GetValue(IconLevelTextProperty); }
            set { SetValue(IconLevelTextProperty, value); }
        }
        public static readonly DependencyProperty IconColorProperty =
          DependencyProperty.Register("IconColor", typeof(Brush), typeof(SeatUserInfoCtrl));

        public Brush IconColor
        {
            get { return (Brush)GetValue(IconColorProperty); }
            set { SetValue(IconColorProperty, value); }
        }
        /// <summary>
        /// Hooks that a derived view sets to run or halt its carousel animation. Both are
        /// null-checked before each call, so an unset hook does nothing.
        /// </summary>
        protected Action OnStartCarouselAnimation;
        protected Action OnStopCarouselAnimation;
        public static readonly DependencyProperty NamePlateUrlProperty =
          DependencyProperty.Register("NamePlateUrl", typeof(string), typeof(SeatUserInfoCtrl),
              new PropertyMetadata(OnNamePlateUrlPropertyChanged));

        /// <summary>
        /// Id of the pending delayed carousel start from DelayTaskHelp; 0 means none is pending.
        /// </summary>
        private ulong _taskId;

        public string NamePlateUrl
        {
            get { return (string)GetValue(NamePlateUrlProperty); }
            set { SetValue(NamePlateUrlProperty, value); }
        }

        /// <summary>
        /// A null new value changes nothing, while any other value, valid or not, replaces the
        /// current plate and its timer. Failures are logged by message only, and the catch keeps
        /// them from escaping this async void handler.
        /// </summary>
        private static async void OnNamePlateUrlPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    var ctrl = sender as SeatUserInfoCtrl;
                    if (ctrl != null)
                    {
                        var url = e.NewValue.ToString();
                        ImageSource imgSource = null;
                        // Only a non-blank absolute URL is downloaded. A relative, blank or
                        // malformed one leaves imgSource null and so hides the plate.
                        if (!string.IsNullOrWhiteSpace(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
                        {
                            var param = new ImageFunc.DownLoadImageInfo
                            {
                                Url = url,
                                BusinessName = "JiaoyouPage",
                                SaveFile = true,
                                ImageHeight = 20
                            };
                            imgSource = await ImageFunc.GetIconImageAsync(param);
                        }

                        // A failed or empty download counts the same as no URL: ShowNamePlate goes
                        // false and the image is cleared.
                        var hasNamePlate = imgSource != null;
                        ctrl.ShowNamePlate = hasNamePlate;
                        ctrl.NamePlateImage = imgSource;

                        // 停止动画
                        if (!hasNamePlate)
                        {
                            // Cancels any still-pending delayed start so it cannot start the
                            // carousel after the plate is gone.
                            if (ctrl._taskId > 0)
                            {
                                DelayTaskHelp.Instance.RemoveTaskId(ctrl._taskId);
                                ctrl._taskId = 0;
                            }

                            ctrl.OnStopCarouselAnimation?.Invoke();
                        }
                        else
                        {
                            // A new URL restarts the delay: the earlier pending start is removed
                            // so only the newest one can fire.
                            if (ctrl._taskId > 0)
                            {
                                DelayTaskHelp.Instance.RemoveTaskId(ctrl._taskId);
                                ctrl._taskId = 0;
                            }

                            // Schedules the start with a delay value of 2000. The callback goes
                            // through Helper.InvokeOnUIAsync because dependency properties and the
                            // animation belong to the UI thread.
                            ctrl._taskId = DelayTaskHelp.Instance.AddTask(2000, (data) =>
                            {
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    // Rechecks ShowNamePlate when the callback fires, since a
                                    // later URL change may have hidden the plate during the delay.
                                    if (ctrl.ShowNamePlate)
                                    {
                                        ctrl.OnStartCarouselAnimation?.Invoke();
                                    }
                                });
                            }, null);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Image downloaded for NamePlateUrl, or null when there is none.
        /// </summary>
        public static readonly DependencyProperty NamePlateImageProperty =
          DependencyProperty.Register("NamePlateImage", typeof(ImageSource), typeof(SeatUserInfoCtrl));

        public ImageSource NamePlateImage
        {
            get { return (ImageSource)GetValue(NamePlateImageProperty); }
            set { SetValue(NamePlateImageProperty, value); }
        }

        /// <summary>
        /// Set by the NamePlateUrl handler to whether a downloaded image exists. The delayed start
        /// reads it before starting the carousel.
        /// </summary>
        public static readonly DependencyProperty ShowNamePlateProperty =
          DependencyProperty.Register("ShowNamePlate", typeof(bool), typeof(SeatUserInfoCtrl));

        public bool ShowNamePlate
        {
            get { return (bool)GetValue(ShowNamePlateProperty); }
            set { SetValue(ShowNamePlateProperty, value); }
        }
    }
}
