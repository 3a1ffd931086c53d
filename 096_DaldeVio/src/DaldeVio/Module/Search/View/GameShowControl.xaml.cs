/*
 * Drives a live-channel card in search results: hovering shows three overlay elements and leaving
 * collapses them. A click opens the channel's room and then reports the click. The reported
 * position depends on the selected tab of the shared SearchVm: on tab 0 it is the card's index in
 * the summary list, otherwise its index in the live list offset by the current page. Static sizing
 * fields are shared by every card.
 */
using DaldeVio.Module.Search.ViewModel;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DaldeVio.Module.Search.View
{
    /// <summary>
    /// GameShowControl.xaml 的交互逻辑
    /// </summary>
    public partial class GameShowControl : UserControl
    {
        public static readonly double _normalWidth = 235;
        public static readonly double _normalHeight = 132;
        public static readonly double _gapWidth = 8;
        /// <summary>
        /// Mutable statics shared by all instances, starting at zero; this class only declares
        /// them.
        /// </summary>
        public static double ItemWidth = 0.0;
        public static double ItemHeight = 0.0;
        public static int LineNum = 0;
        public static double MarginHor = 0.0;
        public GameShowControl()
        {
            InitializeComponent();
        }

        private void BgBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            aminbg.Visibility = Visibility.Visible;
            amin.Visibility = Visibility.Visible;
            cardBack.Visibility = Visibility.Visible;
        }

        private void BgBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            // Collapsed rather than Hidden, so the overlays take no layout space while the pointer
            // is away.
            aminbg.Visibility = Visibility.Collapsed;
            amin.Visibility = Visibility.Collapsed;
            cardBack.Visibility = Visibility.Collapsed;
        }

        private void BgBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (DataContext != null)
                {
                    ZENTERIX.LiveChannelInfo obj = this.DataContext as ZENTERIX.LiveChannelInfo;
                    if (obj == null)
                    {
                        return;
                    }

                    // Navigation runs before the report, so an exception while building or sending
                    // the report cannot stop the room from opening; it is only logged.
                    SearchVm.Instance.GoToRoom(true, obj.lPresenterUid);
                    string pageTitle = "搜索结果页";
                    string moduleTitle = "";



                    int index = -1;

                    // Any tab value other than 0 takes the live branch.
                    if (SearchVm.Instance.iSelectedTab == 0)//综合卡
                    {
                        moduleTitle = "综合/直播卡片";
                        index = SearchVm.Instance.vSummarySubChannelInfo.IndexOf(obj);
                    }
                    else//直播卡
                    {
                        moduleTitle = "主播/直播卡片";
                        // Example: with iLiveCurrentPage 2 and the card at index 5 in
                        // vSubChannelInfo, indexpos is 5 + 2 * 60 = 125.
                        index = SearchVm.Instance.vSubChannelInfo.IndexOf(obj) +
                                SearchVm.Instance.iLiveCurrentPage * 60;
                    }

                    WelriTo.ReportEventWithPropParam("click/live_card",
                                                    "点击直播卡片",
                                                    new List<Tuple<string, string>>()
                                                    {
                                                        new Tuple<string, string>("anchor_uid",obj.lPresenterUid.ToString()),
                                                        new Tuple<string, string>("game_id",obj.iGameId.ToString()),
                                                        new Tuple<string, string>("indexpos",index.ToString()),
                                                    },
                                                    pageTitle,
                                                    moduleTitle);
                }
            }
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
        }
    }
}
