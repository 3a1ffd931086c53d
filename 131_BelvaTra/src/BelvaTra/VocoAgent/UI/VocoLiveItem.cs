/*
 * A WPF button used as a list item that carries five string dependency properties for display
 * data, plus three bitmap images shared by every instance. The static constructor registers the
 * properties, points the default style lookup at this type, and loads the images once from pack
 * URIs in the BelvaTra.VocoAgent assembly. An image that fails to load is left unset and the error
 * is swallowed.
 */
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace BelvaTra.VocoAgent.UI
{
    public class VocoLiveItem : Button
    {
        /// <summary>
        /// Shared by all instances and assigned only in the static constructor; each stays null if
        /// its load failed or was never reached.
        /// </summary>
        public static BitmapImage g_VideoImage { get; set; }
        public static BitmapImage g_popularityicon { get; set; }
        public static BitmapImage g_playaminicon { get; set; }
        /// <summary>
        /// Registered without metadata, so each defaults to null and has no change callback. The
        /// names passed to Register must match the CLR wrappers below for XAML bindings to resolve.
        /// </summary>
        public static readonly DependencyProperty BackIconProperty;
        public static readonly DependencyProperty AvatarIconProperty;
        public static readonly DependencyProperty sNickProperty;
        public static readonly DependencyProperty sRoomNameProperty;
        public static readonly DependencyProperty sPopularityProperty;

        static VocoLiveItem()
        {
            BackIconProperty = DependencyProperty.Register("BackIcon", typeof(string), typeof(VocoLiveItem));
            AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(string), typeof(VocoLiveItem));
            sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(VocoLiveItem));
            sRoomNameProperty = DependencyProperty.Register("sRoomName", typeof(string), typeof(VocoLiveItem));
            sPopularityProperty = DependencyProperty.Register("sPopularity", typeof(string), typeof(VocoLiveItem));

            // Without this override the control would use the inherited Button style; with it, WPF
            // looks for a style keyed by the VocoLiveItem type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VocoLiveItem), new FrameworkPropertyMetadata(typeof(VocoLiveItem)));

            // The three loads share one try block, so if the first throws, the later two are
            // skipped and all unassigned images stay null.
            try
            {
                g_popularityicon = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.VocoAgent;Component/Resources/popularityicon.png", UriKind.Absolute)); ;
                g_playaminicon = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.VocoAgent;Component/Resources/playamin.png", UriKind.Absolute)); ;
                g_VideoImage = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.VocoAgent;Component/Resources/placeholder.png", UriKind.Absolute)); ;
            }
            catch { }

        }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue; WPF bindings and styles set the
        /// value directly, so logic added here would not run for them.
        /// </summary>
        public string BackIcon
        {
            get { return (string)GetValue(BackIconProperty); }
            set { SetValue(BackIconProperty, value); }
        }
        public string AvatarIcon
        {
            get { return (string)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }
        public string sRoomName
        {
            get { return (string)GetValue(sRoomNameProperty); }
            set { SetValue(sRoomNameProperty, value); }
        }
        public string sPopularity
        {
            get { return (string)GetValue(sPopularityProperty); }
            set { SetValue(sPopularityProperty, value); }
        }


    }
}
