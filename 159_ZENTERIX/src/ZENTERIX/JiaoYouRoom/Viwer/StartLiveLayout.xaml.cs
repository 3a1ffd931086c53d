using Zenterix.JiaoYou.UI;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus.CmdLog;
using CommImpl = Zenterix.MessageBus.CommImpl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// 主播直播控制界面
    /// </summary>
    public partial class StartLiveLayout : UserControl
    {
        public StartLiveLayout()
        {
            // DataContext is set before InitializeComponent, so bindings resolve against the
            // shared view model from the start.
            DataContext = AnchorVM.Instance();

            InitializeComponent();
        }
        private int iMicValue;
        private int iSoundValue;
        private int iKalaokValue;

        private void BeginLive_Clicked(object sender, RoutedEventArgs e)
        {
            // Any exception from the request is swallowed, so a failed click never reaches the UI
            // thread.
            try
            {
                Impl.PostMessage(new TafLog(@"user click BeginOrEnd live btn.", false));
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
                Impl.PostMessage(new TafLog(@"user click back to anchor page.", false));
                AnchorVM.Instance().GoBackToAnchor();
            }
            catch
            {
            }
        }

        private void ElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            Point pos = e.GetPosition((IInputElement)sender);
            // A pointer leaving through the top 10 units of the button, within its width, keeps
            // the popup open so the pointer can reach it. The width is always MicValue's,
            // whichever button fired.
            if (pos.Y < 10 && pos.X > 0 && pos.X < MicValue.Width)
            {
                return;
            }
            if (MicValue == sender)
            {
                if (micPopup.IsOpen)
                {
                    micPopup.IsOpen = false;
                }
            }
            else if (SoundValue == sender)
            {
                if (soundPopup.IsOpen)
                {
                    soundPopup.IsOpen = false;
                }
            }
            else if (AccValue == sender)
            {
                if (accPopup.IsOpen)
                {
                    accPopup.IsOpen = false;
                }
            }
        }

        private void PopElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            Popup popsender = (Popup)sender;
            if (popsender.IsOpen)
            {
                Point pos = e.GetPosition(popsender);
                // The popup stays open while the pointer is inside its width and less than 10
                // units below its bottom edge. For example, with Height 100, any Y under 110 keeps
                // it open.
                if (pos.Y < 10 + popsender.Height && pos.X > 0 && pos.X < popsender.Width)
                {
                    return;
                }
                popsender.IsOpen = false;
            }
        }

        private void ElemItemMouseEnter(object sender, MouseEventArgs e)
        {
            if (MicValue == sender)
            {
                if (!micPopup.IsOpen)
                {
                    // -1 marks the microphone as muted, so no slider popup opens while it is
                    // muted. Sound parameters are requested first so the slider shows current
                    // values.
                    if (AnchorVM.Instance().iMicVoiceVolume != -1)
                    {
                        AnchorVM.Instance().reqRoomSoundParam();
                        micPopup.IsOpen = true;
                    }
                }
                // Only one volume popup is open at a time.
                soundPopup.IsOpen = false;
                accPopup.IsOpen = false;
            }
            else if (SoundValue == sender)
            {
                if (!soundPopup.IsOpen)
                {
                    if (AnchorVM.Instance().iSoundVolume != -1)
                    {
                        AnchorVM.Instance().reqRoomSoundParam();
                        soundPopup.IsOpen = true;
                    }
                }
               micPopup.IsOpen = false;
               accPopup.IsOpen = false;
            }
            else if (AccValue == sender)
            {
                if (!accPopup.IsOpen)
                {
                    if (AnchorVM.Instance().iStrengthenKalaokVolume != -1)
                    {
                        AnchorVM.Instance().reqRoomSoundParam();
                        accPopup.IsOpen = true;
                    }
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
            // The game icon is cleared only when the cool time is 0.
            if (AnchorVM.Instance().iOniCoolTime == 0)
            {
                AnchorVM.Instance().iShowOnTVGameIco = 0;
            }
        }

        private void MicClicked(object sender, RoutedEventArgs e)
        {
            if (AnchorVM.Instance().iMicVoiceVolume != -1)
            {
                // Save the level before writing the -1 mute marker, so the next click can restore
                // it. If no level was saved yet, unmuting restores 0.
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
                // Same mute and restore cycle as the microphone, using iSoundValue.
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
                // Same mute and restore cycle, using iKalaokValue.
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
            // Layout switching goes through WatchVM, not AnchorVM.
            WatchVM.Instance().ChangeModuleType();
        }

    }
}
