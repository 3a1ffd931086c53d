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
        /// Last volume before muting, restored on the next click; -1 in AnchorVM marks a muted
        /// channel. Starts at 0, so unmuting without a prior mute restores 0.
        /// </summary>
        int iMicValue = 0;
        int iSoundValue = 0;
        int iKalaokValue = 0;
        public StartLiveLayout()
        {

            DataContext = AnchorVM.Instance();

            InitializeComponent();


        }
        private void BeginLive_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The click is logged before the request; any exception from either is swallowed.
                TafLog log = new TafLog("user click BeginOrEnd live btn.", false);
                CommImpl.Impl.PostMessage(log);
                AnchorVM.Instance().BeginEndLiveReq();
            }
            catch
            {
            }
        }

        private void GoBack_Clicked(object sender, RoutedEventArgs e)
        {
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

        private void ElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving within 10 px of the top and inside the button's width keeps the popup open;
            // any other exit closes this button's popup.
            Point mousePoint = e.GetPosition(sender as IInputElement);

            if (mousePoint.Y < 10d
                &&(mousePoint.X >0 && mousePoint.X<MicValue.Width ))
            {

            }
            else
            {
                if (sender == MicValue)
                {
                    if (micPopup.IsOpen)
                        micPopup.IsOpen = false;
                }
                else if (sender == SoundValue)
                {
                    if (soundPopup.IsOpen)
                        soundPopup.IsOpen = false;
                }
                else if (sender == AccValue)
                {
                    if (accPopup.IsOpen)
                        accPopup.IsOpen = false;
                }
            }
        }

        private void PopElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            Popup popup = (Popup)sender;
            if (popup.IsOpen)
            {
                // Stays open while the pointer is inside the width and above Height + 10, e.g. Y
                // below 130 for a 120 px popup. An unset Height is NaN, which fails the test and
                // closes it.
                Point mousePoint = e.GetPosition(popup);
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

        /// <summary>
        /// Only one popup is open at a time. A muted channel (-1) never opens its popup; sound
        /// parameters are requested only when a popup is about to open.
        /// </summary>
        private void ElemItemMouseEnter(object sender, MouseEventArgs e)
        {
            if (sender == MicValue)
            {

                if (!micPopup.IsOpen && AnchorVM.Instance().iMicVoiceVolume != -1)
                {
                    AnchorVM.Instance().reqRoomSoundParam();
                    micPopup.IsOpen = true;
                }
                soundPopup.IsOpen = false;
                accPopup.IsOpen = false;
            }
            else if (sender == SoundValue)
            {
                if (!soundPopup.IsOpen && AnchorVM.Instance().iSoundVolume != -1)
                {
                    AnchorVM.Instance().reqRoomSoundParam();
                    soundPopup.IsOpen = true;
                }
                micPopup.IsOpen = false;
                accPopup.IsOpen = false;
            }
            else if (sender == AccValue)
            {
                if (!accPopup.IsOpen && AnchorVM.Instance().iStrengthenKalaokVolume != -1)
                {
                    AnchorVM.Instance().reqRoomSoundParam();
                    accPopup.IsOpen = true;
                }
                micPopup.IsOpen = false;
                soundPopup.IsOpen = false;
            }
        }

        private void SettingBtn_Clicked(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().ShowSettingAction();
        }
        private void TvGameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OnTVGameAction(1);

            // The game icon flag is cleared only when the cool time is 0 after the action.
            if (AnchorVM.Instance().iOniCoolTime == 0)
            {
                AnchorVM.Instance().iShowOnTVGameIco = 0;
            }
        }

        /// <summary>
        /// Toggles mute: e.g. volume 70 is stored, set to -1 and all popups close; the next click
        /// restores 70 and reopens the mic popup.
        /// </summary>
        private void MicClicked(object sender, RoutedEventArgs e)
        {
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

        /// <summary>
        /// Same mute toggle for the sound volume.
        /// </summary>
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

        /// <summary>
        /// Same mute toggle for the accompaniment volume.
        /// </summary>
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

        private void ChangeModuleType(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().ChangeModuleType();
        }
    }
}
