/*
 * Handles clicks on the lives page's tag strip. A top-level tag click tells the view model which
 * tag is selected and posts a click report when the current game's report map has an entry for the
 * tag's display name. It then either opens the sub-tag popup or requests that tag's live list. A
 * click inside the popup finds its parent tag through the popup's PlacementTarget, rewrites the
 * parent's display name to include the chosen sub-tag, and requests the sub-tag's list. The view
 * model is read from DataContext on Loaded, so the view-model calls are skipped until then.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Zenterix.ViewFrame.LivesPage.Ui;
using Zenterix.ViewFrame.LivesPage.Model;
using Zenterix.ViewFrame.LivesPage.ViewModel;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.ViewFrame.LivesPage
{
    public partial class GamePageTagCtrl : UserControl
    {
        /// <summary>
        /// Null until UserControl_Loaded runs, or when DataContext is not a LivesViewModel, because
        /// the 'as' cast yields null instead of throwing; each handler checks it before use.
        /// </summary>
        private LivesViewModel vm;

        public GamePageTagCtrl()
        {
            InitializeComponent();

            //adjust for special resolution
            this.UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                vm = this.DataContext as LivesViewModel;
            }catch(Exception ){}
        }

        /// <summary>
        /// LivesPage calls this from its scroll handler, so any scroll of the page closes the
        /// popup.
        /// </summary>
        public void HideSubPopup()
        {
            try
            {
                SubTagPopup.IsOpen = false;
            }catch(Exception ){}
        }

        private void ClassMarkRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //根据Tag的类型，弹出二级弹窗还是直接请求数据
                ClassMarkRadio radio = sender as ClassMarkRadio;
                if (radio == null) { return; }

                // The tag data travels in the radio's Tag property; a click whose Tag is not a
                // LiveTagItem does nothing.
                LiveTagItem tagItem = radio.Tag as LiveTagItem;
                if (tagItem == null)
                {
                    return;
                }

                if (vm != null)
                {
                    vm.ChangeSelectedTag(tagItem.TagId, tagItem.TagType, tagItem.TagShowName);

                    // The report needs two lookups: the current game id, then the tag's display
                    // name. The found value becomes the event key, e.g. value X gives
                    // "Audience/X". A missing key at either step skips only the report.
                    if (vm.vGameIdReportTagStringListMap.ContainsKey(vm.iGameId))
                    {
                        Dictionary<string, string> _dict = vm.vGameIdReportTagStringListMap[vm.iGameId];
                        if (_dict.ContainsKey(tagItem.TagShowName))
                        {
                            string _data = string.Format("Audience/{0}", _dict[tagItem.TagShowName]);
                            ClickEvent _event = new ClickEvent();
                            _event.sEventKey = _data;
                            Impl.PostMessage(_event);
                        }
                    }
                }
                
                // TagType 2 opens the sub-tag popup anchored to the clicked radio and sends no
                // request; every other type requests the live list at once.
                if (tagItem.TagType == 2)
                {
                    // GamePageTagItemCtrl_Click reads PlacementTarget back to learn which parent
                    // tag the chosen sub-tag belongs to.
                    SubTagPopup.PlacementTarget = radio;
                    SubTagPopup.IsOpen = true;
                }
                else
                {
                    if (vm != null)
                    {
                        vm.ReqMGetLiveListByTagIdAsync(tagItem.TagId);
                    }
                }


            }
            catch (Exception )
            {}
        }

        private void GamePageTagItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //点击二级弹窗选项，更新一级标签的显示名并请求数据
                ClassMarkRadio parentRadio = SubTagPopup.PlacementTarget as ClassMarkRadio;
                if (parentRadio == null) { return; }

                LiveTagItem parentTagItem = parentRadio.Tag as LiveTagItem;
                if (parentTagItem == null)
                {
                    return;
                }
                
                GamePageTagItemCtrl ctrl = sender as GamePageTagItemCtrl;
                if (ctrl == null) { return; }

                LiveTagItem tagItem = ctrl.Tag as LiveTagItem;
                if (tagItem == null)
                {
                    return;
                }

                // The parent's shown name joins parent and sub-tag names with a full-width colon,
                // e.g. "A" and "B" give "A：B".
                parentTagItem.TagShowName = string.Format("{0}：{1}", parentTagItem.TagName, tagItem.TagName);

                if (vm != null)
                {
                    // The request uses the sub-tag's id, not the parent's.
                    vm.ReqMGetLiveListByTagIdAsync(tagItem.TagId);
                }
            }
            catch (Exception ){}
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try {
                e.Handled = true;//Prevent Brubbling , the parent scroll can't be scroll
            }
            catch (Exception ){}
        }
    }
}
