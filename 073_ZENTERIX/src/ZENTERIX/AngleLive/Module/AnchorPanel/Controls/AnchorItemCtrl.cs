/*
 * A RadioButton-based list item for an anchor, exposing nickname, avatar and several bool and
 * brush dependency properties. The static constructor points the default style key at this type
 * and loads a packaged default avatar that every instance starts with. Setting AvatarUri starts an
 * asynchronous download; the result replaces AvatarImg only if AvatarUri has not changed in the
 * meantime.
 */
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Window = System.Windows.Window;

namespace Zenterix.AngleLive.Module.AnchorPanel.Controls
{
    public class AnchorItemCtrl : RadioButton
    {
        static AnchorItemCtrl()
        {
            // Overriding the default style key makes WPF look up a style keyed to AnchorItemCtrl
            // instead of using the RadioButton one.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AnchorItemCtrl), new FrameworkPropertyMetadata(typeof(AnchorItemCtrl)));
            try
            {
                // If loading the packaged image throws, defaultAvatar_ stays null and new items
                // start with no avatar image.
                defaultAvatar_ = new BitmapImage(new Uri("pack://application:,,,/Zenterix.AngleLive;Component/Module/AnchorPanel/Resources/default_header.png", UriKind.Absolute));
            }
            catch (Exception) { }
        }

        public AnchorItemCtrl()
        {
            this.AvatarImg = defaultAvatar_;
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }
        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(AnchorItemCtrl));

        public System.Windows.Media.ImageSource AvatarImg
        {
            get { return (System.Windows.Media.ImageSource)GetValue(AvatarImgProperty); }
            set { SetValue(AvatarImgProperty, value); }
        }
        public static readonly DependencyProperty AvatarImgProperty =
            DependencyProperty.Register("AvatarImg", typeof(System.Windows.Media.ImageSource), typeof(AnchorItemCtrl));

        /// <summary>
        /// Shared by all instances as the fallback avatar; it is written only in the static
        /// constructor.
        /// </summary>
        private static System.Windows.Media.Imaging.BitmapImage defaultAvatar_;
        public string AvatarUri
        {
            get { return (string)GetValue(AvatarUriProperty); }
            set { SetValue(AvatarUriProperty, value); }
        }
        public static readonly DependencyProperty AvatarUriProperty =
            DependencyProperty.Register("AvatarUri", typeof(string), typeof(AnchorItemCtrl), new PropertyMetadata(OnAvatarUriPropertyChanged));

        /// <summary>
        /// Runs as async void from the property system, so its exceptions never reach a caller; the
        /// try/catch logs them by message instead.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Setting AvatarUri back to null does nothing, leaving the current avatar in
                // place.
                if (e.NewValue != null)
                {
                    var ctrl = sender as AnchorItemCtrl;
                    if (ctrl != null)
                    {
                        var strImageUrl = e.NewValue.ToString();
                        // Empty or badly formed strings skip the download and show the default
                        // avatar at once.
                        if ((strImageUrl != "") && Uri.IsWellFormedUriString(strImageUrl, UriKind.RelativeOrAbsolute))
                        {
                            // The request asks for a 28-pixel-wide image under the business name
                            // "angleLive"; the await resumes on the captured WPF dispatcher
                            // context, where the property-changed callback ran.
                            var img = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo() { Url = strImageUrl, BusinessName = "angleLive", ImageWidth = 28 });
                            // If AvatarUri changed during the download, this stale result is
                            // dropped; for example, setting A then B, with A finishing last, never
                            // lets A overwrite B's avatar.
                            if (ctrl.AvatarUri != strImageUrl)
                                return;
                            // A null download result falls back to the shared default avatar.
                            ctrl.AvatarImg = (img == null) ? defaultAvatar_ : img;
                        }
                        else
                        {
                            ctrl.AvatarImg = defaultAvatar_;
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
        /// HoverBackground, PushBackground and DisableBackground are plain brush properties with no
        /// default value or change callback; nothing in this class reads them.
        /// </summary>
        public System.Windows.Media.Brush HoverBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
        public static readonly DependencyProperty HoverBackgroundProperty =
          DependencyProperty.Register("HoverBackground", typeof(System.Windows.Media.Brush), typeof(AnchorItemCtrl));

        public System.Windows.Media.Brush PushBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(PushBackgroundProperty); }
            set { SetValue(PushBackgroundProperty, value); }
        }
        public static readonly DependencyProperty PushBackgroundProperty =
          DependencyProperty.Register("PushBackground", typeof(System.Windows.Media.Brush), typeof(AnchorItemCtrl));

        public System.Windows.Media.Brush DisableBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(DisableBackgroundProperty); }
            set { SetValue(DisableBackgroundProperty, value); }
        }
        public static readonly DependencyProperty DisableBackgroundProperty =
          DependencyProperty.Register("DisableBackground", typeof(System.Windows.Media.Brush), typeof(AnchorItemCtrl));

        /// <summary>
        /// IsSelected is separate from RadioButton's IsChecked, and nothing in this class keeps the
        /// two in step.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
        public static readonly DependencyProperty IsSelectedProperty =
          DependencyProperty.Register("IsSelected", typeof(bool), typeof(AnchorItemCtrl));

        /// <summary>
        /// IsMainView and IsEditing are likewise bare bool properties that default to false.
        /// </summary>
        public bool IsMainView
        {
            get { return (bool)GetValue(IsMainViewProperty); }
            set { SetValue(IsMainViewProperty, value); }
        }
        public static readonly DependencyProperty IsMainViewProperty =
          DependencyProperty.Register("IsMainView", typeof(bool), typeof(AnchorItemCtrl));

        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            set { SetValue(IsEditingProperty, value); }
        }
        public static readonly DependencyProperty IsEditingProperty =
          DependencyProperty.Register("IsEditing", typeof(bool), typeof(AnchorItemCtrl));
    }
}
