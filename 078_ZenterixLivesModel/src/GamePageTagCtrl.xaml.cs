/*
 * Renders the game page's tag bar and turns tag clicks into live-list requests on the shared
 * LivesVM. A plain tag requests its list at once. A tag of TagType 2 opens a popup of child tags,
 * and picking a child relabels the parent and requests the child's list. A tag with iType 3
 * switches to the tutor list and sets bAccompanyTag. The next plain-tag request reads that flag
 * and then clears it.
 */
using BelvaTra.Dispatcher;
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou.OrderModule;
using BelvaTra.UILibrary.UI;
using Zenterix.LivesModel.ViewModel;

namespace Zenterix.LivesModel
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
                // Bound on Loaded rather than in the constructor, so the shared view model is read
                // once the control is in the tree.
                this.DataContext = LivesVM.VM;
            }
            catch (Exception)
            {
            }
        }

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
                ClassMarkRadio radio = sender as ClassMarkRadio;
                LiveTagItem tag = radio?.Tag as LiveTagItem;
                if (tag == null)
                {
                    return;
                }

                if (LivesVM.VM != null)
                {
                    LivesVM.VM.ChangeSelectedTag(tag.TagId, tag.TagType, tag.TagShowName);
                }

                // Tutor tags ask LivesView to build its guru layout (it does so only once), then
                // load the guru list for the current game and tag.
                if (tag.iType == 3)
                {
                    LivesVM.VM.ActCheckLoadGuruListView?.Invoke();
                    var vFilterTag = Wup.WupHelper.ByteToResp<ZENTERIX.FilterTag>(tag.vFilterTag.ToArray());
                    OrderImpl.GetGuruListData(LivesVM.VM.iGameId, tag.TagId);
                    LivesVM.VM.bAccompanyTag = true;
                }
                else
                {
                    // Read before the reset below, so the first plain request after a tutor tag
                    // passes true and later ones pass false.
                    bool Accompany = LivesVM.VM.bAccompanyTag;
                    if (tag.TagType == 2)  //子标签
                    {
                        // The popup remembers the clicked radio as its anchor;
                        // GamePageTagItemCtrl_Click reads it back to find the parent tag.
                        SubTagPopup.PlacementTarget = radio;
                        SubTagPopup.IsOpen = true;
                    }
                    else    //非子标签
                    {
                        if (LivesVM.VM != null)
                        {
                            LivesVM.VM.ReqLivingItem(LivesVM.VM.iGameId, 0, tag.TagId, Accompany);
                        }
                    }
                    LivesVM.VM.bAccompanyTag = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void GamePageTagItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The parent tag comes from the popup's anchor radio, so this handler depends on
                // ClassMarkRadio_Click having opened the popup.
                ClassMarkRadio radio = SubTagPopup.PlacementTarget as ClassMarkRadio;
                if (radio == null)
                {
                    return;
                }

                LiveTagItem parentTag = radio.Tag as LiveTagItem;
                if (parentTag == null)
                {
                    return;
                }

                Button button = sender as Button;
                if (button == null)
                {
                    return;
                }

                LiveTagItem childTag = button.Tag as LiveTagItem;
                if (childTag == null)
                {
                    return;
                }

                // For example, parent "A" and child "B" show as "A：B", joined by a full-width
                // colon.
                parentTag.TagShowName = $"{parentTag.TagName}：{childTag.TagName}";
                
                if (LivesVM.VM != null)
                {
                    // The list request uses the child's id, and accompany is always false here.
                    LivesVM.VM.ReqLivingItem(LivesVM.VM.iGameId, 0, childTag.TagId, false);
                    SubTagPopup.IsOpen = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Marking the bubbling ScrollChanged as handled keeps the tag bar's own scrolling
                // from reaching outer handlers such as LivesView's bottom-of-list paging.
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
