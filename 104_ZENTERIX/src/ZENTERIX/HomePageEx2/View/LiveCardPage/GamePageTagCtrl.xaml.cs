/*
 * Shows a game page's tag bar. Clicking a tag either loads the accompany list, opens a popup of
 * sub-options or reloads the recommended live list for that tag. When a sub-option in the popup is
 * picked, the parent tag is found through the popup's PlacementTarget. A tag click therefore has
 * to open the popup before a sub-option click can do anything. Both paths update the tag state
 * kept in HomePageVM and send a "click/tab" analytics event. Every handler catches its exceptions
 * and returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Zenterix.HomePageEx2.Model;
using BelvaTra.MsgBus;
using VelreNex.DraroRia;
using Wup;
using ZENTERIX;
using Zenterix.HomePageEx2.ViewModel;
using Zenterix.HomePageEx2.UI;
using BelvaTra.Report;

namespace Zenterix.HomePageEx2.View.LiveCardPage
{
    /// <summary>
    /// GamePageTagCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GamePageTagCtrl : UserControl
    {
        public GamePageTagCtrl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The DataContext is set on Loaded, not in the constructor, so bindings resolve
                // only once the control is in the tree.
                DataContext = HomePageVM.Instance;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public so that other views can close the sub-tag popup, for example when the selection
        /// changes elsewhere.
        /// </summary>
        public void HideSubPopup()
        {
            try
            {
                SubTagPopup.IsOpen = false;
            }
            catch
            {
            }
        }

        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only ClassMarkRadio senders whose Tag holds a LiveTagItem are handled. Anything
                // else is ignored.
                if (!(sender is ClassMarkRadio classMark) || !(classMark.Tag is LiveTagItem tagItem))
                    return;

                HomePageVM.Instance.LastClickTagInfo = tagItem;

                if (HomePageVM.Instance != null)
                { 
                    HomePageVM.Instance.ChangeSelectedTag(tagItem.TagId, tagItem.TagType, tagItem.TagShowName);
                }

                // The accompany tag uses another data source: it flags accompany mode, lets the
                // ViewModel load the guru list view and posts a GetGuruListData request for the
                // selected game and tag on the bus.
                if (tagItem.iType == (int)enum_ClassCategoryType.UPWORK_ACCOMPANY_TAG)//尬音页
                {
                    HomePageVM.Instance.bAccompanyTag = true;

                    HomePageVM.Instance.ActCheckLoadGuruListView?.Invoke();

                    FilterTag filterTag = WupHelper.ByteToResp<FilterTag>(tagItem.vFilterTag.ToArray());

                    GetGuruListData data = new GetGuruListData() { gameid = HomePageVM.Instance.iNaviSelectedGameId, tag = tagItem.TagId };

                    MsgService.PostMsg(data);

                    HomePageVM.Instance.bRecommendTag = false;
                }
                else
                {
                    // TagType 2 marks a tag with sub-options. The popup is anchored to the clicked
                    // radio, and the list is reloaded only after a sub-option is picked.
                    if (tagItem.TagType == 2)
                    {
                        SubTagPopup.PlacementTarget = classMark;
                        SubTagPopup.IsOpen = true;
                    }
                    else
                    {
                        if (HomePageVM.Instance != null)
                        { 
                            // Reloads the game's recommended list flow, filtered by this tag's id.
                            HomePageVM.Instance.GetPcRecListFlowByGame(iGameId: HomePageVM.Instance.iNaviSelectedGameId,

                                                                        vTabIdList: tagItem.TagId,
                                                                        enum_ClassCategoryType.HomePage);


                            // bRecommendTag is true only for the UPWORK_RECOMMEND type. In the
                            // TagType 2 branch it keeps its previous value.
                            HomePageVM.Instance.bRecommendTag = (tagItem.iType == (int)enum_ClassCategoryType.UPWORK_RECOMMEND);
                        }
                    }

                    HomePageVM.Instance.bAccompanyTag = false;
                }

                HomePageVM vm = HomePageVM.Instance;

                // The per-game audience event is sent only when the selected game id has an entry
                // in the name dictionary.
                if (vm.LivePageGameNameDict.ContainsKey(vm.iNaviSelectedGameId))
                {  
                    WelriTo.ReportEvent($"Click/Audience/{vm.LivePageGameNameDict[vm.iNaviSelectedGameId]}/Tag", "");
                }

                HomePageVM.Instance.sReportCurTagName = tagItem.TagShowName;

                List < Tuple<string, string>> eventProp = new List<Tuple<string, string>>();

                eventProp?.Add(new Tuple<string, string>("tab_name", tagItem.TagName));

                WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮",
                                                 eventProp, HomePageVM.Instance.sGameName, "tab列表");
            }
            catch (Exception)
            {
                return;         // do nothing
            }
        }

        private void GamePageTagItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The parent tag comes from the radio that opened the popup. Without that anchor
                // the click is ignored.
                if (!(SubTagPopup.PlacementTarget is ClassMarkRadio classMark) || !(classMark.Tag is LiveTagItem tabItem))
                    return;
                if (!(sender is Button button) || !(button.Tag is LiveTagItem tabOption))
                    return;
                // Combines parent and option into the shown name with a full-width colon, so
                // "Rank" and "Gold" give "Rank：Gold". The list is then loaded with the option's
                // TagId, not the parent's.
                tabItem.TagShowName = $"{tabItem.TagName}：{tabOption.TagName}";
                if (HomePageVM.Instance != null)
                {
                    HomePageVM.Instance.GetPcRecListFlowByGame(iGameId: HomePageVM.Instance.iNaviSelectedGameId,
                             
                                                               vTabIdList: tabOption.TagId,
                                                               enum_ClassCategoryType.HomePage);

                    HomePageVM.Instance.bRecommendTag = (tabItem.iType == (int)enum_ClassCategoryType.UPWORK_RECOMMEND);

                    SubTagPopup.IsOpen = false;
                }

                HomePageVM.Instance.sReportCurTagName = tabItem.TagShowName;

                List<Tuple<string, string>> eventProp2 = new List<Tuple<string, string>>();

                eventProp2?.Add(new Tuple<string, string>("tab_name", tabItem.TagShowName));

                WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮",
                                                 eventProp2, HomePageVM.Instance.sGameName, "tab列表");
            }
            catch (Exception)
            {
                return;         // do nothing
            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Marks the scroll event handled so it stops here and does not bubble to enclosing
                // scroll viewers.
                e.Handled = true;
            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
