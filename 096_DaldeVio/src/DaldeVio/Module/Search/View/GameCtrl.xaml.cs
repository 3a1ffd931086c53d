/*
 * Handles clicks on a game category card in search results. The card's data context is read as a
 * game record, and the click is reported with the game's id and its position in the search view
 * model's category list. The app then opens that game's live list through the shared SearchVm
 * instance. The static sizing fields are shared by every card instance.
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
    /// GameCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GameCtrl : UserControl
    {
        public static readonly double _normalWidth = 170;
        public static readonly double _normalMargin = 17;
        /// <summary>
        /// Static, so one value is shared by all cards; these start at zero and nothing in this
        /// class assigns them.
        /// </summary>
        public static double ItemWidth = 0.0;
        public static double ItemHeight = 0.0;
        public static int LineNum = 0;
        public static double MarginHor = 0.0;
        public GameCtrl()
        {
            InitializeComponent();
        }

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any exception from the report or the navigation is caught and discarded, so a report
            // that throws also skips GoToLives.
            try
            {
                if (DataContext != null)
                {
                    ZENTERIX.SSGameInfo obj = this.DataContext as ZENTERIX.SSGameInfo;
                    if (obj == null)
                    {
                        return;
                    }



                    string pageTitle = "搜索结果页";
                    string moduleTitle = "综合/品类卡片";

                    WelriTo.ReportEventWithPropParam("click/game_card",
                                                    "点击品类卡片",
                                                    new List<Tuple<string, string>>()
                                                    {
                                                        new Tuple<string, string>("game_id",obj.iGameId.ToString()),
                                                        new Tuple<string, string>("indexpos",SearchVm.Instance.vClassInfoShow.IndexOf(obj).ToString())
                                                    },
                                                    pageTitle,
                                                    moduleTitle);

                    SearchVm.Instance.GoToLives(obj.iGameId, obj.sGameName);
                }
            }
            catch (Exception exc)
            {
            }
        }
    }
}
