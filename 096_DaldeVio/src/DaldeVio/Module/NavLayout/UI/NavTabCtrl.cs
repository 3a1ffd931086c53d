/*
 * A Button subclass that exposes a tab's name, icons, checked state and background as dependency
 * properties for its default style to use. Setting TabName to non-blank text turns IsShowTab on.
 * Setting TabActIconUrl to an absolute URL requests an image through ImageFunc.GetIconImageAsync,
 * then stores it in TabActIcon, sets IsShowTabActIcon, and turns IsShowTab on when an image came
 * back. Neither callback ever sets IsShowTab back to false. Exceptions in either callback are
 * logged by message and not rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace DaldeVio.Module.NavLayout.UI
{
    public class NavTabCtrl : Button
    {
        /// <summary>
        /// Defaults to false, and nothing in this class sets it, so the code that owns the tab
        /// decides which one is checked.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(
                nameof(IsChecked),
                typeof(bool),
                typeof(NavTabCtrl), new PropertyMetadata(false)
                );

        /// <summary>
        /// Registered without metadata, so it starts at false; only OnCallTabName and
        /// OnCallTabActIconUrl set it, and only ever to true.
        /// </summary>
        public static readonly DependencyProperty IsShowTabProperty =
            DependencyProperty.Register(
                nameof(IsShowTab),
                typeof(bool),
                typeof(NavTabCtrl));


        /// <summary>
        /// OnCallTabName runs after each change to TabName, but not for the initial unset value.
        /// </summary>
        public static readonly DependencyProperty TabNameProperty =
            DependencyProperty.Register(
                nameof(TabName),
                typeof(string),
                typeof(NavTabCtrl), new PropertyMetadata(OnCallTabName)
                );
          /// <summary>
          /// For example, "Games" turns IsShowTab on, while null, "" or "  " leave it as it was, so
          /// clearing the name does not hide the tab.
          /// </summary>
          private static void OnCallTabName(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    if (d is NavTabCtrl ctl)
                    {

                        if (!string.IsNullOrWhiteSpace(e.NewValue.ToString()))
                        {
                            ctl.IsShowTab = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }



        public static readonly DependencyProperty TabActIconUrlProperty =
            DependencyProperty.Register(
                nameof(TabActIconUrl),
                typeof(string),
                typeof(NavTabCtrl), new PropertyMetadata(OnCallTabActIconUrl)
                );
        /// <summary>
        /// Being async void, WPF's call returns at the first await, and the rest runs when the
        /// image task finishes. The try/catch also covers exceptions thrown after that await. A
        /// blank or non-absolute value such as "icon.png" skips the request. bitmap then stays
        /// null, so any earlier icon is cleared at once and IsShowTabActIcon becomes false.
        /// </summary>
        private static async void OnCallTabActIconUrl(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    if (d is NavTabCtrl ctrl)
                    {
                        string curl = e.NewValue.ToString();
                        BitmapImage? bitmap = null;
                        if (!string.IsNullOrWhiteSpace(curl) && Uri.IsWellFormedUriString(curl, UriKind.Absolute))
                        {
                            // Awaits the download, so the rest of the handler runs later. If the
                            // address changes quickly, a download that finishes late is dropped
                            // once the address has moved on.
                            bitmap = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                            {
                                Url = curl,
                                BusinessName = "DaldeVio",
                                ImageHeight = 72,
                                SaveFile = true,
                            });
                            if (ctrl.TabActIconUrl != curl)
                                return;
                        }
                        // This also runs with a null bitmap when the request returned nothing. The
                        // icon is cleared, but IsShowTab keeps whatever value TabName gave it.
                        ctrl.TabActIcon = bitmap;
                        var isshow = bitmap != null;
                        ctrl.IsShowTabActIcon = isshow;
                        if (isshow)
                        {
                            ctrl.IsShowTab = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Filled by OnCallTabActIconUrl with the fetched bitmap, or set to null when there is
        /// none.
        /// </summary>
        public static readonly DependencyProperty TabActIconProperty =
            DependencyProperty.Register(
                nameof(TabActIcon),
                typeof(ImageSource),
                typeof(NavTabCtrl));

        /// <summary>
        /// Tracks whether TabActIcon holds an image, so it is true only after a request returns a
        /// non-null bitmap.
        /// </summary>
        public static readonly DependencyProperty IsShowTabActIconProperty =
            DependencyProperty.Register(
                nameof(IsShowTabActIcon),
                typeof(bool),
                typeof(NavTabCtrl));

        /// <summary>
        /// These three image properties and TagBackground are plain storage with no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TabIconProperty =
            DependencyProperty.Register(
                nameof(TabIcon),
                typeof(ImageSource),
                typeof(NavTabCtrl));
        public static readonly DependencyProperty TabHoverIconProperty =
            DependencyProperty.Register(
                nameof(TabHoverIcon),
                typeof(ImageSource),
                typeof(NavTabCtrl));
        public static readonly DependencyProperty TabCheckIconProperty =
            DependencyProperty.Register(
                nameof(TabCheckIcon),
                typeof(ImageSource),
                typeof(NavTabCtrl));

        /// <summary>
        /// Starts as a transparent brush rather than null, so a binding to it has a usable value
        /// before anything is assigned.
        /// </summary>
        public static readonly DependencyProperty TagBackgroundProperty =
         DependencyProperty.Register(
             nameof(TagBackground),
             typeof(Brush),
             typeof(NavTabCtrl), new FrameworkPropertyMetadata(Brushes.Transparent)
             );

        /// <summary>
        /// Without this override, WPF would apply Button's default style instead of the style keyed
        /// on NavTabCtrl.
        /// </summary>
        static NavTabCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NavTabCtrl), new FrameworkPropertyMetadata(typeof(NavTabCtrl)));
        }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public bool IsShowTab { get => (bool)GetValue(IsShowTabProperty); set => SetValue(IsShowTabProperty, value); }
        public string TabName { get => (string)GetValue(TabNameProperty); set => SetValue(TabNameProperty, value); }
        /// <summary>
        /// OnCallTabActIconUrl reads this after its await to check that the value has not changed.
        /// </summary>
        public string TabActIconUrl { get => (string)GetValue(TabActIconUrlProperty); set => SetValue(TabActIconUrlProperty, value); }
        public ImageSource TabActIcon { get => (ImageSource)GetValue(TabActIconProperty); set => SetValue(TabActIconProperty, value); }
        public bool IsShowTabActIcon { get => (bool)GetValue(IsShowTabActIconProperty); set => SetValue(IsShowTabActIconProperty, value); }

        public ImageSource TabIcon { get => (ImageSource)GetValue(TabIconProperty); set => SetValue(TabIconProperty, value); }
        public ImageSource TabHoverIcon { get => (ImageSource)GetValue(TabHoverIconProperty); set => SetValue(TabHoverIconProperty, value); }
        public ImageSource TabCheckIcon { get => (ImageSource)GetValue(TabCheckIconProperty); set => SetValue(TabCheckIconProperty, value); }
        public Brush TagBackground { get => (Brush)GetValue(TagBackgroundProperty); set => SetValue(TagBackgroundProperty, value); }

    }
}
