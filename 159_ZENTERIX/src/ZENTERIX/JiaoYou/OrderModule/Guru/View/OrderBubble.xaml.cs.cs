/*
 * Shows a small popup for one accompany-order invitation notice. The constructor fills the nick,
 * remark, skill and avatar from the notice, and ShowWnd reports the display and starts a countdown
 * that closes the popup after a minute. Closing goes through CloseWnd, which the close button, the
 * timer and a login-state change all use. The go button reports the click and brings a hidden main
 * window back. Then, depending on the action type given at construction, it either opens the
 * message center for the uid in the notice's action URL or switches to the live room it names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using System.Timers;
using BelvaTra.Log;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Login;

using ZENTERIX;


using Zenterix.MsgBus;
using BelvaTra.MsgBox.Option;
using BelvaTra.MsgBox;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// OrderBubble.xaml 的交互逻辑
    /// </summary>
    public partial class OrderBubble : Window
    {
        private AccompanyOrderInvitationNotice _notice;
        /// <summary>
        /// Auto-close timer: ShowWnd restarts it, so the popup closes 60000 ms (60 s) after the
        /// latest ShowWnd. With no synchronizing object set, its Elapsed handler runs on a
        /// thread-pool thread.
        /// </summary>
        System.Timers.Timer showTimer = new System.Timers.Timer();
        private string _sActionType = "";
        /// <summary>
        /// Set by registHandle and cleared by unRegistHandle; the login handler closes the popup
        /// only while it is true.
        /// </summary>
        private bool _bActionLoginState = false;
        public OrderBubble(AccompanyOrderInvitationNotice notice, string sActionType)
        {
            InitializeComponent();
            _sActionType = sActionType;
            showTimer.Interval = 60000;
            showTimer.Elapsed += ShowTimer_Elapsed;
            _notice = notice;

            // The notice fields are copied into the controls through
            // DispatcherHelper.InvokeOnUIAsync. A failure, such as an avatar string that is not a
            // valid absolute URI, is logged and skips the assignments after it.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    HallNameTB.Text = notice.tInvitation.sPresenterNick;
                    RemarkTB.Text = notice.tInvitation.tRequirement.sRemark;
                    GameNameTB.Text = notice.tInvitation.tRequirement.sSkillName;
                    AvatarImage.Source = new BitmapImage(new Uri(notice.tInvitation.sPresenterAvatar));
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                }
            });

            // The handler stays subscribed after the popup closes; only the flag stops it from
            // acting on later login changes.
            LoginService.Instance.LoginStateChanged += (context) =>
            {
                if (_bActionLoginState)
                {
                    try
                    {
                        CloseWnd();
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                    }
                } 
            };
            registHandle();
        }

        private void registHandle()
        {
            _bActionLoginState = true; 
        }

        private void unRegistHandle()
        {
            _bActionLoginState = false; 
        }

        

        public void CloseWnd()
        {
            // Clearing the flag first keeps a login change from closing the window again. The
            // Close itself is handed to DispatcherHelper so this method can also be called from
            // the timer thread.
            unRegistHandle();
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                this.Close();
            });
        }


        public void ShowWnd()
        {
            // Stopping before Start restarts the countdown if the popup is shown again.
            if (showTimer.Enabled)
            {
                showTimer.Stop();
            }
            var info = new List<InfoProp>();
            info.Add(new InfoProp
            {
                sKey = "Room_uid",
                sValue = _notice.tInvitation.lPresenterUid.ToString()
            });
            info.Add(new InfoProp
            {
                sKey = "Skill",
                sValue = _notice.tInvitation.tRequirement.sSkillName
            });
            // Reports the popup being shown, keyed by presenter uid and skill name; the close and
            // go buttons send the same two keys under their own paths.
            AccompanyOrderVM.Instance.PostInfo(@"View/Popup/Peiwan/PushOrder", info);
            showTimer.Start();
            this.Show();
        }

        private void ShowTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the repeating timer from firing again while the close is
            // pending.
            showTimer.Stop();
            this.CloseWnd();
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            var info = new List<InfoProp>();
            info.Add(new InfoProp
            {
                sKey = "Room_uid",
                sValue = _notice.tInvitation.lPresenterUid.ToString()
            });
            info.Add(new InfoProp
            {
                sKey = "Skill",
                sValue = _notice.tInvitation.tRequirement.sSkillName
            });
            AccompanyOrderVM.Instance.PostInfo(@"Click/Popup/Peiwan/PushOrder/Close", info);
            this.CloseWnd();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private bool _toChatCenter(string url)
        {
            // Lowercasing makes the prefix test case-insensitive, but it also lowercases the
            // values later read from the query.
            string strTemp=url.ToLower();
            if (strTemp.StartsWith("https://www.livesite.example/page?telmeto=messagecenter") || strTemp.StartsWith("http://www.livesite.example/page?telmeto=messagecenter"))
            {
                // Parsing runs on the whole URL, so the first key includes the path up to its
                // first '='; only key_suid matters here. A missing key or a non-numeric value
                // returns without opening the message center.
                var param = _spliteUrlParam(strTemp);
                if (!param.ContainsKey("key_suid"))
                {
                    return false;
                }
                long uid = 0;
                if (!long.TryParse(param["key_suid"], out uid))
                {
                    Logging.Impl.Info(string.Format("非法URL:{0},不包含UID", url));
                    return false;
                }
                Zenterix.JiaoYou.OrderModule.Guru.ViewModel.AccompanyOrderVM.Instance.toMessageCenterToSomeone(uid);

            }
            return false;
        }

        private Dictionary<string, string> _spliteUrlParam(string url)
        {
            Dictionary<string, string> params_kv = new Dictionary<string, string>();
            // Example: "a=1&key_suid=42&flag" gives a→1, key_suid→42 and flag→"". A piece like
            // "x=1=2" splits into three parts and is dropped, and a repeated key keeps its last
            // value.
            var kvs = url.Split('&');
            foreach (var p in kvs)
            {
                var kv = p.Split('=');
                if (kv.Length == 2)
                {
                    params_kv[kv[0]] = kv[1];
                } 
                else if (kv.Length == 1)
                {
                    params_kv[kv[0]] = "";
                }
            }
            return params_kv;
        } 

        private bool _toLiveRoom(string url)
        {
            try
            {
                url = url.ToLower();
                if (url.StartsWith("http://m.livesite.example/") || url.StartsWith("https://m.livesite.example/"))
                {
                    // Example: a path ending "/123" with query "liveuid=456&x=1" gives roomStr
                    // "123" and uid "456", then switches to presenter 456.
                    if (url.Contains("?"))
                    {
                        string[] strs = url.Split('?');
                        if (strs.Length < 2)
                        {
                            Logging.Impl.Error(string.Format("非法URL:{0}", url));
                            return false;
                        }
                        else
                        {
                            if (!strs[0].Contains('/'))
                            {
                                Logging.Impl.Error(string.Format("非法URL,不包含房间号:{0}", url));
                                return false;
                            }

                            // This is only a substring test; the loop below still needs a piece
                            // that starts with liveuid= to set uid.
                            if (!strs[1].Contains("liveuid="))
                            {
                                Logging.Impl.Error(string.Format("非法URL:不包含主播UID.{0}", url));
                                return false;
                            }

                            int pos_last = strs[0].LastIndexOf('/')+1;
                            string roomStr = strs[0].Substring(pos_last, strs[0].Length - pos_last);

                            var params_kv = strs[1].Split('&');
                            string uid = "";
                            foreach (var p in params_kv)
                            {
                                if (p.StartsWith("liveuid="))
                                {
                                    var kv = p.Split('=');
                                    if (kv.Length == 2)
                                    {
                                        uid = kv[1];
                                    }
                                    else
                                    {
                                        Logging.Impl.Error(string.Format("非法URL:不包含主播UID.{0}", url));
                                    }
                                    break;
                                } 
                            }
                            // The room string is only checked for being non-empty. A uid that
                            // fails to parse leaves lPresenterUid at 0, which is still passed to
                            // SwitchRoom.
                            if (roomStr.Length>0 && uid.Length>0)
                            {
                                long lPresenterUid = 0;
                                long.TryParse(uid, out lPresenterUid);
                                DispatcherProxy.SwitchRoom(true, lPresenterUid);
                            }
                            
                            // True is returned once the query checks pass, even when no switch
                            // happened because the room or uid was empty.
                            return true;
                        }
                    }
                }
                // Reached for any other host or for a URL without '?'.
                Logging.Impl.Error(string.Format("非法URL:{0}", url));
            }
            catch(Exception e)
            {
                Logging.Impl.Error(string.Format("跳转直播间异常：{0}", e.ToString()));
            }
            
            return false;

        }
        private void JumpLiving_OnClick(object sender, RoutedEventArgs e)
        {
            var info = new List<InfoProp>();
            info.Add(new InfoProp
            {
                sKey = "Room_uid",
                sValue = _notice.tInvitation.lPresenterUid.ToString()
            });
            info.Add(new InfoProp
            {
                sKey = "Skill",
                sValue = _notice.tInvitation.tRequirement.sSkillName
            });
            AccompanyOrderVM.Instance.PostInfo(@"Click/Popup/Peiwan/PushOrder/GoRoom", info);
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                // A hidden main window is shown before navigation so the target view can be seen.
                if (Application.Current.MainWindow.Visibility == Visibility.Hidden)
                {
                    Application.Current.MainWindow.Show();
                }
            });
            // _sActionType selects the route; any other value only reports the click and closes
            // the popup.
            if (_sActionType == "messagecenter")
            {
                _toChatCenter(_notice.sAction);
            }
            else if (_sActionType == "live")
            {
                // While the user is live as an anchor, the room switch is refused with a message
                // box instead.
                if (CenterInfo.Instance.AnchorState.bAnchorStartLive)
                {
                    BelvaTra.MsgBox.Impl.ShowAsync(new MessageBoxOption() { MsgText = "您正在直播中，暂不能接单，请结束直播后再去接单！", CancelVisible = false });
                }
                else
                {
                    _toLiveRoom(_notice.sAction);
                }
            }
            // The popup closes in every branch, including after the refusal message.
            this.CloseWnd();
        }
    }
}
