/*
 * A search result video card. Pointer enter shows three overlay elements and pointer leave
 * collapses them. A left press hands the card's MomentInfo data context to SearchVm.Instance to
 * show that video, then reports a click event with the video id, its list position and its trace
 * id. The static size fields are shared by every card.
 */
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Report;
using System.Collections.Generic;
using System;
using DaldeVio.Module.Search.ViewModel;
using ZENTERIX;

namespace DaldeVio.Module.Search.View
{
    // 包含了当前视频多视频推荐播放的UI样式
    public partial class VideoShowControl : UserControl
    {
        public static readonly double _normalWidth = 235;   //界面的目标宽
        public static readonly double _normalHeight = 132;  //界面的目标高
        public static readonly double _gapWidth = 8;     //两个视频间的间距
        /// <summary>
        /// These static fields hold one value for all cards, start at 0 and are not assigned in
        /// this class.
        /// </summary>
        public static double ItemWidth = 0;     //以前是每行显示5个视频，加载网页推荐视频的时候可能改变其数量
        public static double ItemHeight = 0;    //以前是每行显示5个视频，加载网页推荐视频的时候可能改变其数量
        public static int LineNum = 0;      //行数
        public static double MarginHor = 0; //视频的左右边界（layoutbd需要多像添加的具体宽度）

        public VideoShowControl()
        {
            InitializeComponent();
        }

        private void BgBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            aminbg.Visibility = System.Windows.Visibility.Visible;
            amin.Visibility = System.Windows.Visibility.Visible;
            cardBack.Visibility = System.Windows.Visibility.Visible;
        }

        private void BgBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            // Collapsed, unlike Hidden, also frees the overlays' layout space.
            aminbg.Visibility = System.Windows.Visibility.Collapsed;
            amin.Visibility = System.Windows.Visibility.Collapsed;
            cardBack.Visibility = System.Windows.Visibility.Collapsed;
        }

        // 用户点击了某个视频
        private void SelectVideo_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (this.DataContext != null)
                {
                    // A data context of another type makes this cast null, so the press is
                    // ignored.
                    var data = this.DataContext as MomentInfo;
                    if (data == null)
                    {
                        return;
                    }
                    // The video is shown before the event is reported, so if this call throws, the
                    // catch below swallows it and no report is sent.
                    SearchVm.Instance.ShowSelectedVideo(data.tVideoInfo.lVid, data.sTitle, data.sTraceId);

                    // 上报点击事件
                    var viewName = "搜索结果页";
                    var moduleName = "";
                    var indexpos = -1;
                    // Tab 0 looks up the position in the summary list; any other tab uses the
                    // video list. IndexOf gives -1 when the card is not in that list, and -1 is
                    // then reported as "-1".
                    if (SearchVm.Instance.iSelectedTab == 0)
                    {
                        moduleName = "综合/视频卡片";
                        indexpos = SearchVm.Instance.vSummaryVideoInfo.IndexOf(data);
                    }
                    else
                    {
                        moduleName = "视频/视频卡片";
                        indexpos = SearchVm.Instance.vVideoInfo.IndexOf(data);
                    }
                    var args = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("vid", data.tVideoInfo.lVid.ToString()),
                        new Tuple<string, string>("indexpos", indexpos.ToString()),
                        new Tuple<string, string>("traceid", data.sTraceId)
                    };
                    WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", args, viewName, moduleName);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
