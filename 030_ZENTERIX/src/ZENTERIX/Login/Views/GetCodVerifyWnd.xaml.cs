/*
 * Shows a web page in the QRWeb browser control for a verification or H5 login step and turns the
 * page's script callbacks into window and login actions. Page script calls into _jsCallBack, whose
 * events close the window, resize it around the page, pass on a "next action", or hand H5 login
 * data to LoginServer. Window_Loaded starts navigation and subscribes to LoginServer's LoginAction
 * so that a successful login closes the window, and Window_Unloaded removes that subscription. A
 * next action goes to ProcedureHandler when one is set; otherwise it goes to the shared login view
 * model, chosen by _iCurMode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MessageBus;
using System.Windows.Threading;
using System.Web;
using Zenterix.MessageBus.CmdLogin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenterix.MessageBus.CmdLog;
using Zenterix.Login.Control;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Reflection.Emit;
using GalaSoft.MvvmLight.Threading;
using System.Timers;

using System.Runtime.Serialization.Json;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// GetCodVerifyWnd.xaml 的交互逻辑
    /// </summary>
    public partial class GetCodVerifyWnd : Window
    {
        private string _sUrl = "";
        /// <summary>
        /// Exposed to page script through QRWeb.ObjectForScripting. Its handlers that touch the
        /// window go through DispatcherHelper.CheckBeginInvokeOnUI, so the window is changed on the
        /// UI thread.
        /// </summary>
        GetCodeVerifyJsCallback _jsCallBack = new GetCodeVerifyJsCallback();
        /// <summary>
        /// OnEvenNextAction has branches only for modes 1, 2 and 3. Mode 0 or any other value does
        /// nothing there unless ProcedureHandler is set.
        /// </summary>
        int _iCurMode = 0;//登录模式 0.pc老行为 1.短信登录 2.短信注册 3.账号登录

        /// <summary>
        /// When set, it takes over every next action and _iCurMode is not consulted.
        /// </summary>
        public ILoginProcedureHandler ProcedureHandler { get; set; }

        /// <summary>
        /// The callback events and the scripting object are wired here, before Window_Loaded starts
        /// navigation, so the page can reach them from its first script.
        /// </summary>
        public GetCodVerifyWnd(string sUrl, int iCurMode)
        {
            this.InitializeComponent();
            _sUrl = sUrl;
            _iCurMode = iCurMode;
            _jsCallBack.EventPageClose += new Action(OnWebPageClose);
            _jsCallBack.EventPageSizeChange += new Action<int, int>(OnEventPageSizeChange);
            _jsCallBack.EvenNextAction += new Action<string, string>(OnEvenNextAction);
            _jsCallBack.EventH5Login += new Action<string>(OnLoginH5JsCallback);
            QRWeb.ObjectForScripting = _jsCallBack;
        }

        /// <summary>
        /// Lets the user drag the window from any point. DragMove throws if the left button is not
        /// down, hence the state check and the catch.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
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

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // With an empty URL the browser stays blank, but the login subscription below is
                // still made.
                if (_sUrl.Length > 0)
                {
                    QRWeb.Navigate(new Uri(_sUrl));
                }
                // Paired with the removal in Window_Unloaded. Without it, the LoginServer
                // singleton would keep calling into this window after it unloads.
                LoginServer.Instance().LoginAction += GetCodVerifyWnd_LoginAction;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only a non-null success notice acts; it closes the window on the UI thread. Every other
        /// notice type is ignored.
        /// </summary>
        private void GetCodVerifyWnd_LoginAction(LoginNotice obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (obj.LoginType == LoginNotice.LoginNoticeType.kLoginTypeSuccessed)
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            this.Close();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }


        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginServer.Instance().LoginAction -= GetCodVerifyWnd_LoginAction;
            }
            catch (Exception)
            {
            }
        }


        
        private void OnWebPageClose()
        {
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        this.Close();
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Non-positive sizes are ignored. For example, a page reporting 400×300 makes the browser
        /// 400×300 and the window 402×336, leaving room around the browser for the rest of the
        /// window.
        /// </summary>
        private void OnEventPageSizeChange(int width, int height)
        {
            try
            {
                if (width > 0 && height > 0)
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            this.Width = width + 2;
                            this.Height = height + 36;
                            this.QRWeb.Width = width;
                            this.QRWeb.Height = height;
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each call has one outcome: ProcedureHandler, then a mode branch, and each branch returns
        /// right after its request.
        /// </summary>
        private void OnEvenNextAction(string authId, string pageType)
        {
            try
            {
                if (ProcedureHandler != null)
                {
                    ProcedureHandler.OnHandleGetVerifyCode(authId, pageType);
                    return;
                }
                
                if (LoginServer.Instance().LoginVm != null)
                {
                    if (this._iCurMode == 1)
                    {
                        // "elriliaUpLinkAuth" starts login straight away with authId; any other page
                        // type asks for an SMS code.
                        if(pageType == "elriliaUpLinkAuth")
                        {
                            LoginServer.Instance().LoginVm.MobileLoginRequest(false, authId);
                        }
                        else
                        {
                            LoginServer.Instance().LoginVm.MobileLoginRequestCode();
                        }
                        
                        return;
                    }

                    if (this._iCurMode == 2)
                    {
                        // In registration mode, the page type that logs in directly in mode 1
                        // triggers nothing here. Every other page type asks for a registration
                        // code.
                        if(pageType != "elriliaUpLinkAuth")
                        {
                            LoginServer.Instance().LoginVm.RegisterRequestCode();
                        }
                        return;
                    }

                    if (this._iCurMode == 3)
                    {
                        // Account mode ignores both authId and pageType.
                        LoginServer.Instance().LoginVm.LoginRequest(null);
                        return;
                    }

                    return;
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnLoginH5JsCallback(string data)
        {
            try
            {
                // Empty data is not passed on.
                if (data.Length > 0)
                {
                    LoginServer.Instance().LoginH5Data(data);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
