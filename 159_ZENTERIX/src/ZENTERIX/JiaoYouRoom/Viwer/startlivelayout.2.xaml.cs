/*
 * Code-behind for the live-stream control bar, bound to the shared AnchorVM. The mic, sound and
 * karaoke buttons each toggle mute by writing -1 to their AnchorVM volume, keeping the previous
 * level in a field so it can be restored later. Volume popups close when the pointer leaves their
 * area, and the back button logs the click before returning to the anchor page.
 */
using Zenterix.JiaoYouRoom.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// StartLiveLayout.xaml 的交互逻辑
    /// </summary>
    public partial class StartLiveLayout : UserControl
    {
        /// <summary>
        /// Mic volume saved when muting; it starts at 0, so unmuting before any mute sets the
        /// volume to 0.
        /// </summary>
        int iMicValue = 0;


        public StartLiveLayout()
        {

            // Set before InitializeComponent so bindings in the markup resolve against AnchorVM as
            // soon as the elements are created.
            DataContext = AnchorVM.Instance();

            InitializeComponent();


        }


        private void GoBack_Clicked(object sender, RoutedEventArgs e)
        {
            // Any exception from logging or navigation is swallowed, so the click never raises an
            // error.
            try
            {
                TafLog log = new TafLog("user click back to anchor page.", false);
                CommImpl.Impl.PostMessage(log);
                AnchorVM.Instance().GoBackToAnchor();
            }
            catch
            {
            }
        }


        private void PopElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            Popup popup = (Popup)sender;
            if (popup.IsOpen)
            {
                Point mousePoint = e.GetPosition(popup);
                // Position is relative to the popup: with Height 100 the popup stays open for any
                // Y below 110, including points above its top, while X is inside its width.
                if (mousePoint.Y < 10d + popup.Height
                && (mousePoint.X > 0 && mousePoint.X < popup.Width))
                {
                    return;
                }
                else
                {
                    popup.IsOpen = false;
                }
            }
        }




        private void MicClicked(object sender, RoutedEventArgs e)
        {
            // -1 means muted; muting also closes all three popups, while unmuting reopens only
            // this button's popup.
            if (AnchorVM.Instance().iMicVoiceVolume != -1)
            {
                iMicValue = AnchorVM.Instance().iMicVoiceVolume;
                AnchorVM.Instance().iMicVoiceVolume = -1;
                micPopup.IsOpen = false;
                soundPopup.IsOpen = false;
                accPopup.IsOpen = false;
            }
            else
            {
                AnchorVM.Instance().iMicVoiceVolume = iMicValue;
                micPopup.IsOpen = true;
            }
        }

        private void SoundClicked(object sender, RoutedEventArgs e)
        {
            if (AnchorVM.Instance().iSoundVolume != -1)
            {
                iSoundValue = AnchorVM.Instance().iSoundVolume;
                AnchorVM.Instance().iSoundVolume = -1;
                micPopup.IsOpen = false;
                soundPopup.IsOpen = false;
                accPopup.IsOpen = false;
            }
            else
            {
                AnchorVM.Instance().iSoundVolume = iSoundValue;
                soundPopup.IsOpen = true;
            }
        }

        private void KalaokClicked(object sender, RoutedEventArgs e)
        {
            if (AnchorVM.Instance().iStrengthenKalaokVolume != -1)
            {
                iKalaokValue = AnchorVM.Instance().iStrengthenKalaokVolume;
                AnchorVM.Instance().iStrengthenKalaokVolume = -1;
                micPopup.IsOpen = false;
                soundPopup.IsOpen = false;
                accPopup.IsOpen = false;
            }
            else
            {
                AnchorVM.Instance().iStrengthenKalaokVolume = iKalaokValue;
                accPopup.IsOpen = true;
            }
        }

    }
}
