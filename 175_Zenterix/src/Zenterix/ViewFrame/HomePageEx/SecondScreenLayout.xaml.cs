/*
 * Code-behind for a second-screen user control bound to the shared SecondScreenVM instance. Page
 * resizes are turned into list widths and a loading-panel margin, and each is pushed to the view
 * model only when it differs from the current value. A tag click either opens a popup with up to
 * two levels of child tags built from the list's tag map or requests that tag's live list. Picking
 * a child tag in the popup relabels the parent tag, requests the list and closes the popup. Tag
 * clicks and the "more" button also post click report events on the message bus.
 */
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Windows.Media.Animation;


using System.Collections.ObjectModel;
using Zenterix.ViewFrame.HomePageEx.UI;
using Zenterix.ViewFrame.HomePageEx.ViewModel;

using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.ViewFrame.HomePageEx
{
    public partial class SecondScreenLayout : UserControl
    {
        private SecondScreenVM vm = null;
		
        /// <summary>
        /// The DataContext is set before InitializeComponent, so bindings declared in XAML resolve
        /// against the view model from the start.
        /// </summary>
        public SecondScreenLayout()
        {
            vm = SecondScreenVM.Instance();
            this.DataContext = vm;

            this.InitializeComponent();
        }

        /// <summary>
        /// Derives three list widths and a vertical margin from the page size. For example, a 1000
        /// by 800 page gives a live list width of 950, a half width of (1000 - 128) / 2 = 436, a
        /// new-game width of 960 and a top margin of (800 - 166) / 2 = 317.
        /// </summary>
        public void DoOnPageSizeChange(int iPageWidth, int iPageHeight)
        {
            try
            {
                if(vm != null)
                {
                    int iTotalWidth = iPageWidth - 50;
                    // The equality checks skip the adjust calls when the width has not changed.
                    if(vm.iLiveListWidth != iTotalWidth)
                    {
                        vm.AdjustGameLiveListInfoOnListWidthChagne(iTotalWidth);
                    }

                    int iHalfListWidth = (iPageWidth - 23 - 18 - 18 - 18 - 15 - 36) / 2;
                    if (vm.iClassListWidth != iHalfListWidth)
                    {
                        vm.AdjustClassListInfoOnListWidthChagne(iHalfListWidth);
                    }

                    int newGameWidth = iPageWidth - 20 - 5 - 15;
                    if (vm.iNewGameListWidth != newGameWidth)
                    {
                        vm.AdjustNewGameListInfoOnListWidthChagne(newGameWidth); 
                    }

                    int iTopMargin = (iPageHeight - 166) / 2;
                    // Top is a double, so it is cast to int before comparing it with the integer
                    // margin.
                    if ((int)vm.LoadingPanelMargin.Top != iTopMargin)
                    {
                        // Thickness is a struct, so the copy is changed and the whole value is
                        // assigned back to the property; changing Top through the property
                        // directly is not allowed.
                        Thickness thickInfo = vm.LoadingPanelMargin;
                        thickInfo.Top = iTopMargin;
                        vm.LoadingPanelMargin = thickInfo;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each radio carries its LiveTagItem in Tag; a missing tag item or list info ends the
        /// handler before any report is posted.
        /// </summary>
        private void SecondScreenGameTagRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if(vm == null || sender == null)
                {
                    return;
                }
                SecondScreenGameTagRadio tagRadio = sender as SecondScreenGameTagRadio;
                if(tagRadio==null)
                {
                    return;
                }
                SecondScreenVM.LiveTagItem tagItem = tagRadio.Tag as SecondScreenVM.LiveTagItem;
                if (tagItem == null)
                {
                    return;
                }

                SecondScreenVM.LiveListInfo listInfo = vm.GetListInfoByTagItem(tagItem);
                if(listInfo == null)
                {
                    return;
                }            

                // A tag with children opens the popup instead of loading a list. The first level
                // comes from the map entry for the clicked tag, and each child that has its own
                // map entry gets a second level in vChildTagInfos. Deeper levels are not built.
                if(tagItem.bHasChildTag)
                {                                
                    // When the map lacks the tag, the handler returns here, so no list request and
                    // no click report happen.
                    if (!listInfo.dicTagIdChildTadListMap.ContainsKey(tagItem.TagId))
                    {
                        return;
                    }
                    List<FilterTag> newSubTags = listInfo.dicTagIdChildTadListMap[tagItem.TagId];                    
                    var vTags = new ObservableCollection<SecondScreenVM.LiveTagItem>();
                    foreach (FilterTag tag in newSubTags)
                    {
                        SecondScreenVM.LiveTagItem tagInfo = new SecondScreenVM.LiveTagItem();
                        tagInfo.TagId = tag.sId;
                        tagInfo.sTagName = tag.sName;
                        tagInfo.sTagShowName = tag.sName;
                        tagInfo.eParentListType = listInfo.eListType;
                        vTags.Add(tagInfo);
                    }
                    foreach (SecondScreenVM.LiveTagItem v in vTags)
                    {
                        var vNewTags = new ObservableCollection<SecondScreenVM.LiveTagItem>();
                        if (listInfo.dicTagIdChildTadListMap.ContainsKey(v.TagId))
                        {
                            foreach (FilterTag tag in listInfo.dicTagIdChildTadListMap[v.TagId])
                            {
                                SecondScreenVM.LiveTagItem newItemInfo = new SecondScreenVM.LiveTagItem();
                                newItemInfo.TagId = tag.sId;
                                newItemInfo.sTagName = tag.sName;
                                newItemInfo.sTagShowName = tag.sName;
                                newItemInfo.eParentListType = listInfo.eListType;
                                vNewTags.Add(newItemInfo);
                            }

                            v.vChildTagInfos = vNewTags;
                        }
                    }

                    // PlacementTarget is set before IsOpen so the popup opens next to the clicked
                    // radio.
                    SubTagPopup.PlacementTarget = tagRadio;
                    SubTagPopup.IsOpen = true;
                    // The clicked parent is remembered so SecondScreenSubTagButton_Click can
                    // relabel it after a child is picked.
                    listInfo.ShowPopupItem = tagItem;
                    vm.vSecondTags = vTags;
                    // Resets the sub-tag scroller to the top for the new set of children.
                    svSubTag.ScrollToHome();
                }
                else
                {
                    vm.RequestGameLiveListByTagId(tagItem.TagId, listInfo);
                }

                // Reports are posted only for three list types, and in both branches, whether the
                // popup opened or a list was requested.
                switch (listInfo.eListType)
                {
                    case SecondScreenVM.GameLiveListType.kLOL:
                        {
                            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/LOL/tag" });
                            break;
                        }
                    case SecondScreenVM.GameLiveListType.kChiJi:
                        {
                            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/BattleGrounds/tag" });
                            break;
                        }
                    case SecondScreenVM.GameLiveListType.kWangZheRongYao:
                        {
                            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/StrikeOfKings/tag" });
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marking the routed ScrollChanged event handled stops it from bubbling to enclosing
        /// elements.
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                e.Handled = true;
            }
            catch
            {
            }
        }

        private void SecondScreenSubTagButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null || sender == null)
                {
                    return;
                }

                SecondScreenSubTagButton tagRadio = sender as SecondScreenSubTagButton;
                if (tagRadio == null)
                {
                    return;
                }

                SecondScreenVM.LiveTagItem tagItem = tagRadio.Tag as SecondScreenVM.LiveTagItem;
                if(tagItem == null)
                {
                    return;
                }

                SecondScreenVM.LiveListInfo listInfo = vm.GetListInfoByTagItem(tagItem);
                if (listInfo == null)
                {
                    return;
                }

                if(listInfo.ShowPopupItem != null)
                {
                    // The label is rebuilt from the parent's unchanged sTagName, so repeated picks
                    // do not pile up. For example, parent "A" and child "B" show as "A：B", and a
                    // later pick "C" shows "A：C".
                    listInfo.ShowPopupItem.sTagShowName = listInfo.ShowPopupItem.sTagName + "：" + tagItem.sTagName;
                }
                
                // The list request uses the child's TagId, and the popup is closed after the
                // request is issued.
                vm.RequestGameLiveListByTagId(tagItem.TagId, listInfo);
                SubTagPopup.IsOpen = false;

                switch (listInfo.eListType)
                {
                    case SecondScreenVM.GameLiveListType.kLOL:
                        {
                            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/LOL/tag" });
                            break;
                        }
                    case SecondScreenVM.GameLiveListType.kChiJi:
                        {
                            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/BattleGrounds/tag" });
                            break;
                        }
                    case SecondScreenVM.GameLiveListType.kWangZheRongYao:
                        {
                            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/StrikeOfKings/tag" });
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch
            {
            }
        }

        private void moreContentBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The GoLives navigation message is posted before the click report.
                Zenterix.MessageBus.CmdPage.ViewType.GoLives data = new Zenterix.MessageBus.CmdPage.ViewType.GoLives();
                Impl.PostMessage(data);

                Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/SecondScreen/Bottom/more" });
            }
            catch
            {
            }
        }
	}
}
