/*
 * Handles the anchor's live-control panel events and forwards most of them to the AnchorVM
 * singleton. Clicks on the live, settings and TV-game buttons call view-model actions, and the
 * module-type switch calls WatchVM instead. Hovering the mic, sound or accompaniment element opens
 * that element's popup and closes the other two. Leaving an element closes its popup.
 */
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
using static Zenterix.MessageBus.CommImpl;
namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// 主播直播控制界面
    /// </summary>
    public partial class StartLiveLayout : UserControl
    {


        private int iSoundValue;
        private int iKalaokValue;

        private void BeginLive_Clicked(object sender, RoutedEventArgs e)
        {
            // Any exception from posting the log or from the live request is caught and discarded,
            // so the click handler never throws.
            try
            {
                Impl.PostMessage(new TafLog(@"user click BeginOrEnd live btn.", false));
                AnchorVM.Instance().BeginEndLiveReq();
            }
            catch
            {
            }
        }


        private void ElemItemMouseLeave(object sender, MouseEventArgs e)
        {
            // The position is relative to the element the pointer left. The width test uses
            // MicValue.Width for all three elements.
            Point pos = e.GetPosition((IInputElement)sender);
            // With a width of 40, leaving at (20,5) returns here and the popup stays open. Leaving
            // at (20,30) goes on and closes it.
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


        private void ElemItemMouseEnter(object sender, MouseEventArgs e)
        {
            if (MicValue == sender)
            {
                if (!micPopup.IsOpen)
                {
                    // A volume of -1 keeps the popup closed. Otherwise the room sound parameters
                    // are requested before the popup opens.
                    if (AnchorVM.Instance().iMicVoiceVolume != -1)
                    {
                        AnchorVM.Instance().reqRoomSoundParam();
                        micPopup.IsOpen = true;
                    }
                }
                // The other two popups are closed even if this one stayed shut, so at most one
                // popup is open after entering.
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
            // After the action is requested with 1, the TV-game icon flag is cleared only when the
            // cool time is 0.
            if (AnchorVM.Instance().iOniCoolTime == 0)
            {
                AnchorVM.Instance().iShowOnTVGameIco = 0;
            }
        }




        private void ChangeModuleType(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().ChangeModuleType();
        }

    }
}
