/*
 * Video card that, when clicked, posts an EnterVideoPage message for the card's video and sends a
 * click report with the video id, card position, current tab name and selected navigation game id.
 */
using Zenterix.HomePageEx2.Model;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.HomePageEx2.View.Video
{
    /// <summary>
    /// VideoCardControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoCardControl
    {
        private CardInfo vm;

        public VideoCardControl()
        {
            InitializeComponent();

            Loaded += VideoCardControl_Loaded;
        }

        private void VideoCardControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The CardInfo is read once on load, so a later DataContext change is not picked up; a
            // non-CardInfo context leaves vm null, and a click then throws and is only logged.
            vm = DataContext as CardInfo;
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Cards without video info do nothing on click.
                if (vm.tVideoInfo != null)
                {
                    BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.SolvoVo.EnterVideoPage()
                    {
                        GameName = "视频",
                        GameID = -104,
                        Vid = vm.tVideoInfo.lVid,
                        FromScene = 1003,
                    });

                    List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                    param?.Add(new Tuple<string, string>("vid", vm.tVideoInfo.lVid.ToString()));
                    param?.Add(new Tuple<string, string>("indexpos", vm.iIndexPos.ToString()));
                    param?.Add(new Tuple<string, string>("tab_name", ViewModel.HomePageVM.Instance.sGameName));
                    param?.Add(new Tuple<string, string>("gameid", ViewModel.HomePageVM.Instance.iNaviSelectedGameId.ToString()));

                    WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", param, "首页", "视频卡片");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Border_MouseLeftButtonDown error:" + ex.Message);
            }


        }
    }
}
