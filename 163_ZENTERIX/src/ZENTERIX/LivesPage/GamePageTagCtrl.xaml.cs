/*
 * Handles clicks on the live-list tag bar and its sub-tag popup, and drives LivesVM to change the
 * selected tag and load matching rooms. A one-level tag requests its rooms directly. A two-level
 * tag opens SubTagPopup anchored to the clicked radio, and the sub-tag picked there requests rooms
 * for itself and rewrites the parent's display name. Tags with iType 3 instead switch LivesVM into
 * accompany mode and post GetGuruListData. Each successful click ends with report events that
 * carry the current game name.
 */
using Zenterix.LivesPage.ViewModel;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.DraroRia;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.LivesPage.Model;
using Wup;

namespace Zenterix.LivesPage
{
    /// <summary>
    /// GamePageTagCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GamePageTagCtrl : UserControl
    {
        /// <summary>
        /// Used only to post GetGuruListData for tags with iType 3.
        /// </summary>
        private MsgBusImpl m_bus = new MsgBusImpl();


        public GamePageTagCtrl()
        {


            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // DataContext is assigned at load time, so bindings to LivesVM take effect only
                // after the control loads.
                this.DataContext = LivesVM.Instance;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Public so other code can close the sub-tag popup. Any failure is ignored.
        /// </summary>
        public void HideSubPopup()
        {
            try
            {
                SubTagPopup.IsOpen = false;
            }
            catch (Exception)
            {

            }
        }
        
        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each radio carries its LiveTagItem in its Tag property. A sender of another
                // type, or a missing item, ends the click without any report.
                var btn = sender as LocalUI.ClassMarkRadio;
                if (btn == null)
                {
                    return;
                }
                var tag = btn.Tag as LiveTagItem;
                if (tag == null)
                {
                    return;
                }
                if (LivesVM.Instance != null)
                {
                    // The selection changes first for every tag type, before the branch below
                    // decides what to load.
                    LivesVM.Instance.ChangeSelectedTag(tag.TagId, tag.TagType, tag.TagShowName);
                }

                if (tag.iType == 3)//女神标签
                {
                    LivesVM.Instance.bAccompanyTag = true;
                    LivesVM.Instance.ActCheckLoadGuruListView?.Invoke();

                    _ = WupHelper.ByteToResp<ZENTERIX.FilterTag>(tag.vFilterTag.ToArray());
                    var en = new GetGuruListData()
                    {
                        gameid = LivesVM.Instance.iGameId,
                        tag = tag.TagId,
                    };
                    m_bus?.PostMsg(en);
                }
                else
                {
                    // bLast records whether the previous tag was an accompany tag, before the flag
                    // is cleared below. Only the plain-tag request receives it; a two-level tag
                    // also clears the flag, so the later sub-tag request does not get it.
                    bool bLast = LivesVM.Instance.bAccompanyTag;

                    if (tag.TagType == 2) //两级标签
                    {
                        // GamePageTagItemCtrl_Click reads PlacementTarget back to find the parent
                        // tag, so it must be set here before a sub-tag can be chosen.
                        SubTagPopup.PlacementTarget = btn;
                        SubTagPopup.IsOpen = true;
                    }
                    else if (LivesVM.Instance != null)  //普通标签
                    {
                        LivesVM.Instance.ReqLivingItem(LivesVM.Instance.iGameId, 0, tag.TagId, bLast);
                    }
                    LivesVM.Instance.bAccompanyTag = false;
                }

                //点击直播分类上报
                LivesVM vm = LivesVM.Instance;
                //点击Tab上报
                if (vm.gameNameDict.ContainsKey(vm._lastEnterId))
                {
                    WelriTo.ReportEvent("Click/Audience/" + vm.gameNameDict[vm._lastEnterId] + "/Tag", "");
                }
                // sReportCurTagName stores TagShowName, while the tab_name property below uses
                // TagName.
                vm.sReportCurTagName = tag.TagShowName;
                var reportProgresstex = new List<Tuple<string, string>>();
                reportProgresstex?.Add(new Tuple<string, string>("tab_name", tag.TagName));
                WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", reportProgresstex, vm.sGameName, "tab列表");
            }
            catch (Exception)
            {

            }

        }

        private void GamePageTagItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The parent tag comes from the popup anchor set in ClassMarkRadio_Click. Without
                // that anchor, a sub-tag click does nothing.
                var btnParent = SubTagPopup.PlacementTarget as LocalUI.ClassMarkRadio;
                if (btnParent == null)
                {
                    return;
                }
                var tagParent = btnParent.Tag as LiveTagItem;
                if (tagParent == null)
                {
                    return;
                }

                var btn = sender as Button;
                if (btn == null)
                {
                    return;
                }
                var tag = btn.Tag as LiveTagItem;
                if (tag == null)
                {
                    return;
                }

                // Example: parent "Mode" and sub-tag "Ranked" give "Mode：Ranked", using the
                // full-width colon in the format string. This becomes the parent's display text.
                tagParent.TagShowName = string.Format("{0}：{1}", tagParent.TagName, tag.TagName);

                if (LivesVM.Instance != null)
                {
                    // Rooms are requested for the sub-tag's own id, not the parent's, and no bLast
                    // argument is passed.
                    LivesVM.Instance.ReqLivingItem(LivesVM.Instance.iGameId, 0, tag.TagId);
                    SubTagPopup.IsOpen = false;
                }

                //点击直播子分类上报
                LivesVM.Instance.sReportCurTagName = tagParent.TagShowName;
                var reportProgresstex = new List<Tuple<string, string>>();
                reportProgresstex?.Add(new Tuple<string, string>("tab_name", tagParent.TagShowName));
                WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", reportProgresstex, LivesVM.Instance.sGameName, "tab列表");
            }
            catch (Exception)
            {

            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Marking the event handled stops ScrollChanged from bubbling to enclosing
                // elements.
                e.Handled = true;
            }
            catch (Exception)
            {

            }

        }

    }
}
