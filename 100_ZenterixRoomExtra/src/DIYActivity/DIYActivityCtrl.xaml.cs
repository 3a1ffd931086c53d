/*
 * Shows one DIY activity entry and handles its button. InitItemData passes an ActivityDIYData to
 * the XAML bindings and keeps a typed copy for the click handler. On a click, the handler reads
 * iBtnClickJump to choose the model's ranking window, the system browser or the model's web-view
 * window. It then posts a message that hides the activity panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.RoomExtra.UPActivity;
using Zenterix.RoomExtra.DIYActivity.ViewModel;
using System.Diagnostics;

namespace Zenterix.RoomExtra.DIYActivity
{
    /// <summary>
    /// DIYActivityCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class DIYActivityCtrl : UserControl
    {
        /// <summary>
        /// 对应的主播信息
        /// </summary>
        public ActivityDIYData itemDIYData { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public DIYActivityCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="itemData"></param>
        /// <param name="index"></param>
        public void InitItemData(ActivityDIYData itemData, int index)
        {
            //绑定元素
            this.DataContext = itemData;
            // Kept apart from DataContext so the click handler has a typed reference. Until this
            // runs it is null, and a click then only hides the panel.
            itemDIYData = itemData;
        }

        /// <summary>
        /// 打开应援榜窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenRankingViewWndBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null != itemDIYData)
                {
                    // Values 1, 2 and 3 each pick a destination. Any other value is only logged,
                    // and the panel is still hidden below.
                    switch (itemDIYData.iBtnClickJump)
                    {
                        case 2:
                            {
                                //自己的窗口打开
                                Logging.Impl.Info($"ctivitydiy:org window nRankId={itemDIYData.iRankId}");
                                DIYActivityModel.Instance().ShowRankingViewWin(itemDIYData);
                            }
                            break;
                        case 1:
                            {
                                //跳转第三方浏览器
                                string sUrl = itemDIYData.sJumpBrowserUrl;
                                Logging.Impl.Info("activitydiy: JumpBrowserUrl=" + sUrl);
                                // Only absolute http or https addresses are passed to the shell.
                                // Relative text, file paths or other schemes such as ftp are
                                // logged and dropped.
                                if (Uri.TryCreate(sUrl, UriKind.Absolute, out Uri jumpUri)
                                    && (jumpUri.Scheme == Uri.UriSchemeHttp || jumpUri.Scheme == Uri.UriSchemeHttps))
                                {
                                    // UseShellExecute = true lets the OS open the URL with the
                                    // default browser instead of treating it as a program to run.
                                    ProcessStartInfo startinfo = new ProcessStartInfo { FileName = jumpUri.AbsoluteUri, UseShellExecute = true };
                                    Process.Start(startinfo);
                                }
                                else
                                {
                                    Logging.Impl.Info("activitydiy: JumpBrowserUrl is not an http/https url, ignored");
                                }
                            }
                            break;
                        case 3:
                            {
                                //H5活动页新增配置
                                Logging.Impl.Info($"activitydiy: Jump H5 frame url={itemDIYData.sJumpBrowserUrl},rankid={itemDIYData.iRankId}");
                                DIYActivityModel.Instance().ShowWebViewWin(itemDIYData);
                            }
                            break;

                        default:
                            {
                                Logging.Impl.Info($"activitydiy: iBtnClickJump={itemDIYData.iBtnClickJump}");
                            }
                            break;
                    }
                }

                //隐藏挂件
                var msg = new HideMoreActivityWnd();
                // Posted whether or not itemDIYData was set. If anything above throws, the empty
                // catch skips this step and the panel stays visible.
                UIDispatcher.Instance.PostMessage(msg);
            }
            catch (Exception)
            {
            }

        }
    }
}
