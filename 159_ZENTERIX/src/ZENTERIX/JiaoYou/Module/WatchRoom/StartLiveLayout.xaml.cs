/*
 * Control bar for starting or ending a live broadcast, bound to the AnchorVM singleton. It has
 * three volume buttons (microphone, sound, accompaniment), each with a popup slider. The view
 * model holds the volumes, and -1 there means muted. Hovering a button opens its popup unless that
 * channel is muted, and it closes the other two popups. Clicking a button toggles mute and uses
 * the fields below to restore the old level. Leaving a button or popup closes it, except when the
 * pointer exits across the edge that joins them.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    /// <summary>
    /// StartLiveLayout.xaml 的交互逻辑
    /// </summary>
    public partial class StartLiveLayout : UserControl
    {
        /// <summary>
        /// Last volume before mute, restored on the next click; each starts at 0, so unmuting a
        /// channel that was never muted here sets it to 0.
        /// </summary>
        private int iMicValue;
        private int iSoundValue;
        private int iKalaokValue;

        public StartLiveLayout()
        {
            this.DataContext = AnchorVM.Instance;
            this.InitializeComponent();
        }

        void BeginLive_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.Log.Logging.Impl.Info("user click BeginOrEnd live btn.", null);
                // Exceptions from logging or the request are swallowed, so a failing click leaves
                // the UI as it was.
                AnchorVM.Instance?.BeginEndLiveReq();
            }
            catch
            {
            }
        }

        void GoBack_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.Log.Logging.Impl.Info("user click back to anchor page.", null);
                AnchorVM.Instance?.GoBackToAnchor();
            }
            catch
            {
            }
        }

        private void ElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            // The pointer position is taken relative to the button that was left.
            var mousePos = e.GetPosition((UIElement)sender);
            // Leaving through the top 10 pixels within the width keeps the popup open so the
            // pointer can move onto it; the width check uses MicValue's width for all three
            // buttons.
            if (mousePos.Y < 10 && mousePos.X > 0 && mousePos.X < this.MicValue.Width)
            {
                return;
            }

            if (this.MicValue == sender)
            {
                if (this.micPopup.IsOpen)
                {
                    this.micPopup.IsOpen = false;
                }
            }
            else if (this.SoundValue == sender)
            {
                if (this.soundPopup.IsOpen)
                {
                    this.soundPopup.IsOpen = false;
                }
            }
            else if (this.AccValue == sender)
            {
                if (this.accPopup.IsOpen)
                {
                    this.accPopup.IsOpen = false;
                }
            }
        }

        private void PopElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            var elem = (Popup)sender;
            if (elem.IsOpen)
            {
                var mousePos = e.GetPosition(elem);
                // The test has no lower bound on Y, so leaving upward also keeps the popup open;
                // with Height 100, Y 105 keeps it open and Y 115 closes it.
                if (mousePos.Y < 10 + elem.Height && mousePos.X > 0 && mousePos.X < elem.Width)
                {
                    return;
                }

                elem.IsOpen = false;
            }
        }

        private void ElemItemMouseEnter(object sender, MouseEventArgs e)
        {
            if (this.MicValue == sender)
            {
                if (!this.micPopup.IsOpen)
                {
                    // A muted channel (-1) gets no popup; otherwise fresh sound parameters are
                    // requested before the popup opens.
                    if (AnchorVM.Instance.iMicVoiceVolume != -1)
                    {
                        AnchorVM.Instance.reqRoomSoundParam();
                        this.micPopup.IsOpen = true;
                    }
                }
                // The other two popups are closed whether or not this one opened, so at most one
                // popup stays open.
                this.soundPopup.IsOpen = false;
                this.accPopup.IsOpen = false;
            }
            else if (this.SoundValue == sender)
            {
                if (!this.soundPopup.IsOpen)
                {
                    if (AnchorVM.Instance.iSoundVolume != -1)
                    {
                        AnchorVM.Instance.reqRoomSoundParam();
                        this.soundPopup.IsOpen = true;
                    }
                }
                this.micPopup.IsOpen = false;
                this.accPopup.IsOpen = false;
            }
            else if (this.AccValue == sender)
            {
                if (!this.accPopup.IsOpen)
                {
                    if (AnchorVM.Instance.iStrengthenKalaokVolume != -1)
                    {
                        AnchorVM.Instance.reqRoomSoundParam();
                        this.accPopup.IsOpen = true;
                    }
                }
                this.micPopup.IsOpen = false;
                this.soundPopup.IsOpen = false;
            }
        }

        private void SettingBtn_Clicked(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.ShowSettingAction();
        }

        private void TvGameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            // The view model action is called with 1 on every click.
            AnchorVM.Instance.OnTVGameAction(1);

            // The game icon is hidden only when the cooldown is 0 after the action call.
            if (AnchorVM.Instance.iOniCoolTime == 0)
            {
                AnchorVM.Instance.iShowOnTVGameIco = 0;
            }
        }

        private void MicClicked(object sender, RoutedEventArgs e)
        {
            // Mute toggle, for example: volume 60 is stored in iMicValue and the view model is set
            // to -1 with all popups closed; the next click writes 60 back and reopens the popup.
            if (AnchorVM.Instance.iMicVoiceVolume != -1)
            {
                iMicValue = AnchorVM.Instance.iMicVoiceVolume;
                AnchorVM.Instance.iMicVoiceVolume = -1;
                this.micPopup.IsOpen = false;
                this.soundPopup.IsOpen = false;
                this.accPopup.IsOpen = false;
            }
            else
            {
                AnchorVM.Instance.iMicVoiceVolume = iMicValue;
                this.micPopup.IsOpen = true;
            }
        }

        private void SoundClicked(object sender, RoutedEventArgs e)
        {
            // Same toggle as MicClicked, for the sound volume and iSoundValue.
            if (AnchorVM.Instance.iSoundVolume != -1)
            {
                iSoundValue = AnchorVM.Instance.iSoundVolume;
                AnchorVM.Instance.iSoundVolume = -1;
                this.micPopup.IsOpen = false;
                this.soundPopup.IsOpen = false;
                this.accPopup.IsOpen = false;
            }
            else
            {
                AnchorVM.Instance.iSoundVolume = iSoundValue;
                this.soundPopup.IsOpen = true;
            }
        }

        private void KalaokClicked(object sender, RoutedEventArgs e)
        {
            // Same toggle as MicClicked, for the accompaniment volume and iKalaokValue.
            if (AnchorVM.Instance.iStrengthenKalaokVolume != -1)
            {
                iKalaokValue = AnchorVM.Instance.iStrengthenKalaokVolume;
                AnchorVM.Instance.iStrengthenKalaokVolume = -1;
                this.micPopup.IsOpen = false;
                this.soundPopup.IsOpen = false;
                this.accPopup.IsOpen = false;
            }
            else
            {
                AnchorVM.Instance.iStrengthenKalaokVolume = iKalaokValue;
                this.accPopup.IsOpen = true;
            }
        }


        private void ChangeModuleType(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both extra arguments are passed as empty strings for this action type.
                AnchorVM.Instance.ReqAction(ModuleInterface.ActionType.ChangeModuleTypeRoomInfo_11020, "", "");
            }
            catch (Exception ex)
            {
                // Failures are only logged with the exception message, and nothing is shown to the
                // user.
                BelvaTra.Log.Logging.Impl.Exception(String.Format(" 异常：{0}", ex.Message), null);
            }
        }
    }
}
