/*
 * Drives one guru card whose DataContext is a GuruCardItem. Clicking a tagged avatar switches to
 * the guru's room, the IM button posts a ChatToUser message, and the order button fetches the
 * guru's profile over the network and then posts a PlacingOrder from the UI thread. The speaker
 * button toggles the voice intro, and lContext (the playing guru's uid, 0 when idle) ties together
 * play, the play-state callback, the stop when the card is hidden, and the finalizer cleanup. Each
 * action also reports a click event carrying the same eleven fields.
 */
using BelvaTra.Login;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using Zenterix.MsgBus.UPWork;
using ZENTERIX;
using BelvaTra.Dispatcher;
using BelvaTra.Report;
using BelvaTra.UILibrary.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Wup;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    using PlacingOrder = Zenterix.MessageBus.CmdJiaoYouOrder.PlacingOrder;
    using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
    /// <summary>
    /// GuruCardCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GuruCardCtrl : UserControl
    {
        public GuruCardCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unregisters the play-state callback only when a playback is still tracked; any error is
        /// swallowed.
        /// </summary>
        ~GuruCardCtrl()
        {
            try
            {
                if (lContext == 0)
                    return;

            AudioPlayerInterface.Instance().RemovePalyStateAction ( OnCallPlayState );
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Set to the guru uid when playback starts and reset to 0 when the player reports a stop;
        /// 0 means this card is not playing.
        /// </summary>
        long lContext = 0;

        private void GuruCardCtrl_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (lContext == 0)
                return;

            // Playback is stopped only when the card becomes invisible, never when it becomes
            // visible.
            if (e.NewValue is bool && ( bool ) e.NewValue == false)
            {
                AudioPlayerInterface.Instance().stop ( lContext );
            }
        }

        private void UIElement_OnMouseEnter ( object sender, MouseEventArgs e )
        {
            try
            {
                Image name = sender as Image;
                if (null != name)
                {
                    // A Tag of "1" marks the image as clickable; only those images get the hand
                    // cursor.
                    if (null != name.Tag && name.Tag.ToString() == "1")
                        name.Cursor = System.Windows.Input.Cursors.Hand;
                }
            }
            catch
            {
            }
        }


        private void UIElement_OnMouseLeave ( object sender, MouseEventArgs e )
        {
            try
            {
                Image name = sender as Image;
                if ( null != name )
                {
                    // The arrow cursor is restored only for images whose Tag is set to something
                    // other than "1".
                    if ( null != name.Tag && name.Tag.ToString () != "1")
                        name.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
            catch
            {
            }
        }

        private void UserClicked(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Image name = sender as Image;
                if (null != name)
                {
                    // Only images tagged "1" trigger the room switch and report.
                    if (null != name.Tag && name.Tag.ToString() == "1")
                    {
                        GuruCardItem guru = this.DataContext as GuruCardItem;
                        if (null != guru)
                        {
                            // Switches to the guru's room by uid, passing empty strings and zeros
                            // for the other arguments.
                            MsgBus.DispatcherProxy.SwitchRoom(true, guru.data.lMasterUid, "", "", "", 0, "");

                            // Builds an event path followed by &key=value pairs, such as
                            // "...skiplive&uid=unlogin&time=2024/01/02 03:04:05&..."; uid is
                            // "unlogin" when logged out, otherwise the current user's uid.
                            BelvaTra.Report.ReportProxy.WelritoEvent ( string.Format ( "click/peiwan/pc_DashenList/skiplive" +
                                "&uid={0}" +
                                "&time={1}" +
                                "&Dashen_uid={2}" +
                                "&Dashen_Nickname={3}" +
                                "&Index={4}" +
                                "&Skill={5}" +
                                "&Level={6}" +
                                "&OrdersCount={7}" +
                                "&Price={8}" +
                                "&GameId={9}" +
                                "&TagId={10}",

                                MsgBus.CenterInfo.Instance.UserInfo.bLogined == false ? "unlogin" : MsgBus.CenterInfo.Instance.UserId ().lUid.ToString (),
                                DateTime.Now.ToString ( "yyyy/MM/dd HH:mm:ss" ),
                                guru.data.lMasterUid,
                                guru.data.sNick,
                                guru.iIndex,
                                guru.data.sSkillName,
                                guru.data.sSkillLevel,
                                guru.data.iOrderCount,
                                guru.data.iPrice,
                                GuruListVM.Instance._iGameId,
                                GuruListVM.Instance._sGameTag ), "" );

                        }
                    }
                }
            }
            catch
            {
            }
        }

       


        /// <summary>
        /// 点击IM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImOnClick ( object sender, RoutedEventArgs e )
        {
            try
            {
                // Logged-out users are sent to login and no chat is opened.
                if ( !MsgBus.CenterInfo.Instance.UserInfo.bLogined )
                {
                    LoginService.Instance.Login ( null );
                    return;
                }

                if ( !( sender is IconButton ) )
                    return;

                GuruCardItem guruItem = this.DataContext as GuruCardItem;
                if ( null == guruItem )
                    return;

                // The chat target is built from the guru's uid, avatar and nickname and posted on
                // UIDispatcher, not ThDispatcher.
                ChatToUser msg = new ChatToUser();
                msg.lUid = guruItem.data.lMasterUid;
                msg.sAvatar = guruItem.data.sAvatarUrl;
                msg.sNick = guruItem.data.sNick;

                UIDispatcher.Instance.PostMessage (msg);

                BelvaTra.Report.ReportProxy.WelritoEvent ( string.Format ( "click/peiwan/pc_DashenList/message" +
                    "&uid={0}" +
                    "&time={1}" +
                    "&Dashen_uid={2}" +
                    "&Dashen_Nickname={3}" +
                    "&Index={4}" +
                    "&Skill={5}" +
                    "&Level={6}" +
                    "&OrdersCount={7}" +
                    "&Price={8}" +
                    "&GameId={9}" +
                    "&TagId={10}",

                    MsgBus.CenterInfo.Instance.UserInfo.bLogined == false ? "unlogin" : MsgBus.CenterInfo.Instance.UserId ().lUid.ToString (),
                    DateTime.Now.ToString ( "yyyy/MM/dd HH:mm:ss" ),
                    guruItem.data.lMasterUid,
                    guruItem.data.sNick,
                    guruItem.iIndex,
                    guruItem.data.sSkillName,
                    guruItem.data.sSkillLevel,
                    guruItem.data.iOrderCount,
                    guruItem.data.iPrice,
                    GuruListVM.Instance._iGameId,
                    GuruListVM.Instance._sGameTag ), "" );
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 点击下单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOrderBtnClicked ( object sender, RoutedEventArgs e )
        {
            // Only a TextButton sender with a GuruCardItem context starts an order.
            if ( !( sender is TextButton ) )
                return;

            GuruCardItem guruItem = this.DataContext as GuruCardItem;
            if ( null == guruItem )
                return;
            
            // The profile request is asynchronous, so the report below is sent right after the
            // request, before any response arrives.
            _reqMasterProfile ( guruItem.data );


            // Game id and tag come from GuruListVM's gameid and gametag members, while the other
            // reports read _iGameId and _sGameTag.
            BelvaTra.Report.ReportProxy.WelritoEvent ( string.Format ( "Click/Peiwan/pc_DashenList/CreateOrder" +
                "&uid={0}" +
                "&time={1}" +
                "&Dashen_uid={2}" +
                "&Dashen_Nickname={3}" +
                "&Index={4}" +
                "&Skill={5}" +
                "&Level={6}" +
                "&OrdersCount={7}" +
                "&Price={8}" +
                "&GameId={9}" +
                "&TagId={10}",

                MsgBus.CenterInfo.Instance.UserInfo.bLogined == false ? "unlogin" : MsgBus.CenterInfo.Instance.UserId ().lUid.ToString (),
                DateTime.Now.ToString ( "yyyy/MM/dd HH:mm:ss" ),
                guruItem.data.lMasterUid,
                guruItem.data.sNick,
                guruItem.iIndex,
                guruItem.data.sSkillName,
                guruItem.data.sSkillLevel,
                guruItem.data.iOrderCount,
                guruItem.data.iPrice,
                GuruListVM.Instance.gameid,
                GuruListVM.Instance.gametag), "" );
        }

        /// <summary>
        /// 点击下单时，先拉取大神的个人信息
        /// </summary>
        private void _reqMasterProfile( MasterListItem masteritem )
        {
            if ( !CenterInfo.Instance.UserInfo.bLogined )
            {
                LoginService.Instance.Login ( null );
                return;
            }

            // Requests the profile for the list item's guru uid, packed for servant "accompanyui"
            // and function "acGetUserMasterProfile".
            ACGetUserMasterProfileReq acGetUserMasterProfileReq = new ACGetUserMasterProfileReq ();
            acGetUserMasterProfileReq.tId = new UserId ();
            acGetUserMasterProfileReq.tId.lUid = masteritem.lMasterUid;
            BelvaTra.Net.NetImpl.Req ( new BelvaTra.Net.TafReq ()
            {
                Pack = WupHelper.MakeupPacket<ACGetUserMasterProfileReq> ( acGetUserMasterProfileReq, "accompanyui", "acGetUserMasterProfile" ),
                ActOnCall = ( obj, id, iRetCode, objCallBack ) =>
                {
                    // A non-zero return code is logged and the order is dropped.
                    if ( iRetCode != 0 )
                    {
                        BelvaTra.Log.Logging.Impl.Error ( string.Format ( "拉取大神个人信息失败：错误码 {0}", iRetCode ), null );
                        return;
                    }

                    ACGetUserMasterProfileRsp rsp = null;
                    try
                    {
                        rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp> ( obj );
                        if ( obj != null )
                        {
                            // The order takes the target uid from the fetched profile, the skill
                            // id from the list item, and every profile skill re-serialized as a
                            // byte list; iSrcType is fixed at 2.
                            PlacingOrder order = new PlacingOrder ();
                            order.lMTUid = rsp.data.tUserBase.lUid;
                            order.iSrcType = 2;
                            order.iSkillId = masteritem.iSkillId;
                            order.vAccompanyMasterSkillDetail = new List<List<byte>> ();
                            foreach ( var item in rsp.data.vSkill )
                            {
                                order.vAccompanyMasterSkillDetail.Add ( WupHelper.RespToBytes<AccompanyMasterSkillDetail>( item ).ToList () );
                            }

                            // Window.GetWindow reads the visual tree, so resolving the owner
                            // window and posting the order both run on the UI thread.
                            DispatcherHelper.InvokeOnUIAsync ( () =>
                            {
                                order.wnd = Window.GetWindow(this);
                                ThDispatcher.Current.PostMessage ( order );
                            } );
                        }
                        else
                        {
                            BelvaTra.Log.Logging.Impl.Error ( "拉取大神个人信息失败,解析不了", null );
                        }
                    }
                    catch 
                    {
                    }
                }
            } );
        }

        private void PlayAudioClick ( object sender, RoutedEventArgs e )
        {
            try
            {
                GuruCardItem guruItem = this.DataContext as GuruCardItem;
                if ( null == guruItem )
                    return;


                // The button acts as a toggle: if the speaker is idle it starts playback,
                // otherwise it stops the tracked context.
                if ( speaker.bIsSpeaking == false )
                {
                    if ( null != guruItem && null != guruItem.data )
                    {
                        // Removing before adding keeps the callback registered once even after
                        // repeated clicks.
                        AudioPlayerInterface.Instance().RemovePalyStateAction ( OnCallPlayState );
                        AudioPlayerInterface.Instance().AddPlayStateAction ( OnCallPlayState );

                        // The guru uid becomes the playback context, which OnCallPlayState uses to
                        // recognize this card's events.
                        lContext = guruItem.data.lMasterUid;

                        // The third argument is (iVoiceLength + 60) * 1000; for example,
                        // iVoiceLength 15 gives 75000.
                        AudioPlayerInterface.Instance().play ( guruItem.data.sVoiceIntro, lContext, (guruItem.data.iVoiceLength + 60) * 1000 );

                        BelvaTra.Log.Logging.Impl.Info ( string.Format ( "播放音频数据 url={0},lContext={1}", guruItem.data.sVoiceIntro, lContext ), null );

                        BelvaTra.Report.ReportProxy.WelritoEvent ( string.Format ( "click/peiwan/pc_DashenList/playVoice" +
                            "&uid={0}" +
                            "&time={1}" +
                            "&Dashen_uid={2}" +
                            "&Dashen_Nickname={3}" +
                            "&Index={4}" +
                            "&Skill={5}" +
                            "&Level={6}" +
                            "&OrdersCount={7}" +
                            "&Price={8}" +
                            "&GameId={9}" +
                            "&TagId={10}",

                            MsgBus.CenterInfo.Instance.UserInfo.bLogined == false ? "unlogin" : MsgBus.CenterInfo.Instance.UserId ().lUid.ToString (),
                            DateTime.Now.ToString ( "yyyy/MM/dd HH:mm:ss" ),
                            guruItem.data.lMasterUid,
                            guruItem.data.sNick,
                            guruItem.iIndex,
                            guruItem.data.sSkillName,
                            guruItem.data.sSkillLevel,
                            guruItem.data.iOrderCount,
                            guruItem.data.iPrice,
                            GuruListVM.Instance._iGameId,
                            GuruListVM.Instance._sGameTag ), "" );
                    }

                }
                else
                {
                    if ( lContext != 0 )
                    {
                        AudioPlayerInterface.Instance ().stop ( lContext );
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Callbacks for other contexts are ignored, since several cards may register with the same
        /// player.
        /// </summary>
        private void OnCallPlayState(long lPalyContext, bool bIsStop )
        {
            try
            {
                if ( lPalyContext != lContext ) return;
                if ( bIsStop == true )
                {
                    // On stop, the context is cleared and the callback unregistered before the UI
                    // update, so lPalyContext, not lContext, is passed to the timers.
                    lContext = 0;
                    AudioPlayerInterface.Instance().RemovePalyStateAction ( OnCallPlayState );
                }

                DispatcherHelper.InvokeOnUIAsync ( () =>
                {
                    try
                    {
                        // The speaker state mirrors the player, and GuruListVM starts or stops its
                        // timer for the same context.
                        speaker.bIsSpeaking = !bIsStop;
                        if ( speaker.bIsSpeaking == true )
                        {
                            GuruListVM.Instance.startTimer ( lPalyContext );
                        }
                        else
                        {
                            GuruListVM.Instance.stopTimer ( lPalyContext );
                        }
                        this.UpdateLayout ();
                    }
                    catch
                    {
                    }
                } );
            }
            catch
            {
            }
        }
    }
}
