/*
 * Page that keeps one ThirdAuthAccountScriptView per selected third-party account, holding
 * vThirdAuthAccountScriptList and the panel's children in step. Toggling an account button adds or
 * removes its view. The sync button pushes the main account's generated script into every view.
 * Recommended-label updates from the shared ManuScriptEditViewModel reach each view through a
 * callback registered in the constructor. The copy-info grid is shown once a view is added and
 * hidden when the last one is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.VideoManagerWindow.UI;
using Zenterix.VideoManagerWindow.ViewModel;
using Zenterix.VideoManagerWindow.ViewModel.ManuScriptEditPage;

namespace Zenterix.VideoManagerWindow.Views.ManuScriptEditPage
{
    /// <summary>
    /// ThirdPartyAccountPublishPage.xaml 的交互逻辑
    /// </summary>
    public partial class ThirdPartyAccountPublishPage : UserControl
    {
        /// <summary>
        /// Mirrors the views added to ThirdAuthAccountSctrptPanel; adds and removes change both
        /// together, so a view found here by account can also be taken off the panel.
        /// </summary>
        public List<ThirdAuthAccountScriptView> vThirdAuthAccountScriptList =
            new List<ThirdAuthAccountScriptView>();

        public ThirdPartyAccountPublishPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // The callback walks the list at call time, so views added later also receive updates.
            ManuScriptEditViewModel.Instance().UpdateRecommendLabelListAction =
                (List<string> vList) =>
                {
                    try
                    {
                        foreach (ThirdAuthAccountScriptView vView in vThirdAuthAccountScriptList)
                        {
                            vView.DoUpdateRecommendLabelList(vList);
                        }
                    }
                    catch (Exception) { }
                };
        }

        private void ManuScriptThirdAuthAccountButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                ManuScriptThirdAuthAccountButton vButton = sender as ManuScriptThirdAuthAccountButton;
                if (vButton == null)
                {
                    return;
                }
                // The button's Tag carries the account entry; its bIsSelected flag is flipped here
                // and decides between add and remove.
                ManuScriptEditViewModel.ThirdPartyAccountInfo vItemInfo =
                    vButton.Tag as ManuScriptEditViewModel.ThirdPartyAccountInfo;
                if (vItemInfo == null)
                {
                    return;
                }
                vItemInfo.bIsSelected = !vItemInfo.bIsSelected;
                //do add third auth info
                if (vItemInfo.bIsSelected)
                {
                    //add
                    this.DoAddThirdAuthAccountScriptView(vItemInfo);
                }
                else
                {
                    //remove,if have
                    ThirdAuthAccountScriptView vDelView = null;
                    // A view matches when both openType and openid are equal; only the first match
                    // is removed, and nothing is removed if none matches.
                    foreach (ThirdAuthAccountScriptView vView in this.vThirdAuthAccountScriptList)
                    {
                        if (vView.accountScriptInfo.accountInfo.openType == vItemInfo.accountInfo.openType &&
                            vView.accountScriptInfo.accountInfo.openid == vItemInfo.accountInfo.openid)
                        {
                            vDelView = vView;
                            break;
                        }
                    }
                    if (vDelView != null)
                    {
                        this.ThirdAuthAccountSctrptPanel.Children.Remove(vDelView);
                        vThirdAuthAccountScriptList.Remove(vDelView);
                    }
                    // The grid is hidden only once no views remain.
                    if (this.vThirdAuthAccountScriptList.Count <= 0 &&
                        CopyInfoToThirdAuthPlatformGird.Visibility == Visibility.Visible)
                    {
                        CopyInfoToThirdAuthPlatformGird.Visibility = Visibility.Collapsed;
                    }
                }

            }
            catch (Exception) { }
        }

        public void DoAddThirdAuthAccountScriptView(ManuScriptEditViewModel.ThirdPartyAccountInfo item)
        {
            try
            {
                // An account whose openType has no entry in dicThirdPartyAccountCfg gets no view,
                // but the copy grid below is still made visible.
                if (VideoNetServiceImpl.Instance().dicThirdPartyAccountCfg.ContainsKey(item.accountInfo.openType))
                {
                    Model.VideoNetService.ThirdAuthAccountScriptInfo vInfo =
                        new Model.VideoNetService.ThirdAuthAccountScriptInfo();
                    vInfo.accountInfo = item.accountInfo;
                    vInfo.configInfo = VideoNetServiceImpl.Instance().dicThirdPartyAccountCfg[item.accountInfo.openType];
                    List<string> vList = new List<string>();
                    // Only kItem entries of the shared recommended list are passed on, as plain
                    // label names.
                    foreach (ManuScriptEditViewModel.LabelListItemInfo vLabelInfo in
                        ManuScriptEditViewModel.Instance().vRecommendLabelItemList)
                    {
                        if (vLabelInfo.eItemType == ManuScriptEditViewModel.LabelItemType.kItem)
                        {
                            vList.Add(vLabelInfo.sLabelName);
                        }
                    }
                    // Each view gets its own script info pairing the account with its config, and
                    // is added to both the list and the panel.
                    ThirdAuthAccountScriptView vView = new ThirdAuthAccountScriptView(vInfo, vList);
                    this.vThirdAuthAccountScriptList.Add(vView);
                    this.ThirdAuthAccountSctrptPanel.Children.Add(vView);
                }
                if (CopyInfoToThirdAuthPlatformGird.Visibility == Visibility.Collapsed)
                {
                    CopyInfoToThirdAuthPlatformGird.Visibility = Visibility.Visible;
                }
            }
            catch (Exception) { }
        }

        private void SyncInfoButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The main account script is generated once, and the same object is handed to
                // every view.
                Model.VideoNetService.ManuScriptInfo vInfo =
                    ManuScriptEditViewModel.Instance().GenerateZenterixAccountScript();
                foreach (ThirdAuthAccountScriptView vView in this.vThirdAuthAccountScriptList)
                {
                    vView.SyncZenterixAccountScriptInfo(vInfo);
                }
            }
            catch (Exception) { }
        }
    }
}
