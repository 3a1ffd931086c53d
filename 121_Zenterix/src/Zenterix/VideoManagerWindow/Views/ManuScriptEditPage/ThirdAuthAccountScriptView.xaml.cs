/*
 * Per-account editor for publishing a manuscript to one third-party account, showing only the
 * fields that account's config enables. It owns a ThirdPartyAccountScriptVM as its DataContext.
 * Text edits are copied into it and restart a 500 ms timer, so the completeness check runs once
 * typing pauses; catalog changes are checked at once. The parent reads IsInfoCompleted,
 * GenerateScriptInfo builds the result into accountScriptInfo, and SyncZenterixAccountScriptInfo
 * copies the main account's script into the enabled fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Timers;
using Zenterix.VideoManagerWindow.ViewModel;
using Zenterix.VideoManagerWindow.ViewModel.ManuScriptEditPage;

namespace Zenterix.VideoManagerWindow.Views.ManuScriptEditPage
{
    /// <summary>
    /// ThirdAuthAccountScriptView.xaml 的交互逻辑
    /// </summary>
    public partial class ThirdAuthAccountScriptView : UserControl
    {
        /// <summary>
        /// Catalog names in the config's list order, so a combo box index maps straight back to
        /// vCatalogList by position.
        /// </summary>
        private ObservableCollection<string> CatalogStringList = new ObservableCollection<string>();
        /// <summary>
        /// Debounce timer for the completeness check; it is created in the constructor and
        /// restarted by each text change.
        /// </summary>
        private Timer delayCheckTimer;
        private ThirdPartyAccountScriptVM vm; 
        /// <summary>
        /// Account and config passed in at construction; GenerateScriptInfo fills its scriptInfo,
        /// and the parent page matches views by its accountInfo.
        /// </summary>
        public Model.VideoNetService.ThirdAuthAccountScriptInfo accountScriptInfo;

        public ThirdAuthAccountScriptView(
            Model.VideoNetService.ThirdAuthAccountScriptInfo info,
            List<string> vRecommendLabelList)
        {
            // The view-model is filled and set as DataContext before InitializeComponent, so
            // bindings built while the markup loads resolve against the populated account data and
            // recommended labels.
            vm = new ThirdPartyAccountScriptVM();
            vm.accountConfig = info.configInfo;
            vm.accountInfo = info.accountInfo;
            vm.UpdateRecommendLabel(vRecommendLabelList);
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
            this.accountScriptInfo = info;
            // Catalog names feed the combo box only when the config shows a catalog; otherwise
            // this code leaves its ItemsSource untouched.
            if (info.configInfo.bShowCatalog)
            {
                foreach (Model.VideoNetService.ThirdPartyAccountEditCatalogInfo vCatalogInfo in 
                    info.configInfo.vCatalogList)
                {
                    CatalogStringList.Add(vCatalogInfo.sCatalogName);
                }
                CatalogCbx.ItemsSource = CatalogStringList;
            }
            // The interval is set to 500 ms, but nothing starts the timer here; its first run
            // comes after a text box changes.
            delayCheckTimer = new Timer();
            delayCheckTimer.Interval = 500;
            delayCheckTimer.Elapsed += DelayCheckTimer_Elapsed;
        }

        private void DelayCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping first makes each Start fire the check once rather than every 500 ms.
                delayCheckTimer.Stop();
                if (this.vm != null)
                {
                    vm.CheckScriptInfoIsCompleted();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reports the result of the last completeness check; returns false when no view-model
        /// exists or reading it throws.
        /// </summary>
        public bool IsInfoCompleted()
        {
            try
            {
                if (this.vm != null)
                {
                    return vm.bInfoCompleted;
                }
            }
            catch (Exception) { }
            return false;
        }

        public bool GenerateScriptInfo()
        {
            try
            {
                if (this.vm != null)
                {
                    // A fresh ManuScriptInfo replaces any earlier result, so fields the config
                    // hides stay at their defaults instead of carrying over.
                    this.accountScriptInfo.scriptInfo = new Model.VideoNetService.ManuScriptInfo();
                    Model.VideoNetService.ThirdPartyAccountConfig vCfg = this.vm.accountConfig;
                    if (vCfg.bShowCover)
                    {
                        this.accountScriptInfo.scriptInfo.sCoverPath = vm.sCoverPath;
                    }
                    if (vCfg.bShowTitile)
                    {
                        this.accountScriptInfo.scriptInfo.sTitle = vm.sScriptTitle;
                    }
                    if (vCfg.bShowTitile)
                    {
                        this.accountScriptInfo.scriptInfo.sTitle = vm.sScriptTitle;
                    }
                    if (vCfg.bShowDesc)
                    {
                        this.accountScriptInfo.scriptInfo.sDescription = vm.sDescription;
                    }
                    if (vCfg.bShowCatalog)
                    {
                        // Uses the combo box selection stored in iCatalogSelectIndex as a position
                        // into vCatalogList; any exception here or below makes the method return
                        // false.
                        this.accountScriptInfo.scriptInfo.sChannelId =
                            vm.accountConfig.vCatalogList[vm.iCatalogSelectIndex].sId;
                    }
                    // Only kItem entries become labels, joined by commas: items "a" and "b" yield
                    // "a,b", and other entry types in the list are skipped.
                    if (vCfg.bShowTags)
                    {
                        foreach (ManuScriptEditViewModel.LabelListItemInfo vInfo in vm.vLabelItemList)
                        {
                            if (vInfo.eItemType == ManuScriptEditViewModel.LabelItemType.kItem)
                            {
                                if (this.accountScriptInfo.scriptInfo.sLabels.Length > 0)
                                {
                                    this.accountScriptInfo.scriptInfo.sLabels += ",";
                                }
                                this.accountScriptInfo.scriptInfo.sLabels += vInfo.sLabelName;
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        public void DoUpdateRecommendLabelList(List<string> vList)
        {
            try
            {
                if (this.vm != null)
                {
                    vm.UpdateRecommendLabel(vList);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Enter adds the typed text as a label on this view's own view-model and clears the box;
        /// empty text adds nothing.
        /// </summary>
        private void LabelInputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    var vTextBox = sender as TextBox;
                    if (vTextBox == null)
                    {
                        return;
                    }
                    if (this.vm == null)
                    {
                        return;
                    }
                    //if we have input,we add,and clean the textboxs
                    if (vTextBox.Text.Length > 0)
                    {
                        vm.DoAddLabelItem(vTextBox.Text);
                        vTextBox.Text = "";
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The preview phase sees the text before Backspace edits it, so a label is deleted only
        /// when Backspace is pressed while the box is already empty.
        /// </summary>
        private void LabelInputTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                try
                {
                    if (e.Key == Key.Back)
                    {
                        var vTextBox = sender as TextBox;
                        if (vTextBox == null)
                        {
                            return;
                        }
                        if (this.vm == null)
                        {
                            return;
                        }
                        //if the text boxs is clean,we delete the last one lebel
                        if (vTextBox.Text.Length <= 0)
                        {
                            vm.DeleteLastLabelItem();
                        }
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Clicking the catalog text box toggles the drop-down, opening it if closed and closing it
        /// if open.
        /// </summary>
        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.CatalogCbx.IsDropDownOpen = !this.CatalogCbx.IsDropDownOpen;
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// The index is stored for GenerateScriptInfo and checked right away, without the text
        /// debounce.
        /// </summary>
        private void CatalogCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (this.vm != null)
                {
                    vm.iCatalogSelectIndex = this.CatalogCbx.SelectedIndex;
                    vm.CheckScriptInfoIsCompleted();
                }
            }
            catch (Exception) { }
        }

        private void ManuScriptTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Stop then Start restarts the 500 ms wait: typing "abc" quickly runs one check
                // about 500 ms after the "c", not three.
                delayCheckTimer.Stop();
                vm.sScriptTitle = this.ManuScriptTextBox.Text;
                delayCheckTimer.Start();
            }
            catch (Exception) { }
        }

        private void IntroductionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                delayCheckTimer.Stop();
                vm.sDescription = this.IntroductionTextBox.Text;
                delayCheckTimer.Start();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies the main account's script into this view, field by field as the config allows;
        /// null input changes nothing.
        /// </summary>
        public void SyncZenterixAccountScriptInfo(Model.VideoNetService.ManuScriptInfo scriptInfo)
        {
            try
            {
                if (scriptInfo == null)
                {
                    return;
                }
                if (this.accountScriptInfo.configInfo.bShowTitile)
                {
                    // Assigning the text box raises its TextChanged handler, which copies the text
                    // into the view-model and restarts the debounce timer.
                    this.ManuScriptTextBox.Text = scriptInfo.sTitle;
                }
                if (this.accountScriptInfo.configInfo.bShowCover)
                {
                    this.vm.sCoverPath = scriptInfo.sCoverPath;
                }
                if (this.accountScriptInfo.configInfo.bShowDesc)
                {
                    this.IntroductionTextBox.Text = scriptInfo.sDescription;
                }
                if (this.accountScriptInfo.configInfo.bShowTags)
                {
                    ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo> vList =
                        new ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo>();
                    foreach (string s in scriptInfo.vLabelStringList)
                    {
                        ManuScriptEditViewModel.LabelListItemInfo vInfo =
                            new ManuScriptEditViewModel.LabelListItemInfo();
                        vInfo.eItemType = ManuScriptEditViewModel.LabelItemType.kItem;
                        vInfo.sLabelName = s;
                        vList.Add(vInfo);
                    }
                    // The current list's last entry is carried over to the end of the new list, so
                    // it stays last after the synced labels.
                    if (vm.vLabelItemList.Count > 0)
                    {
                        vList.Add(vm.vLabelItemList[vm.vLabelItemList.Count - 1]);
                    }
                    vm.vLabelItemList = vList;
                    // The count includes the carried entry: three synced labels plus it give 4, so
                    // 10 - 4 + 1 = 7; with nothing carried, 3 labels give 8.
                    vm.iLeftLabelItemCount = (10 - vList.Count) + 1;
                }
                // Checks immediately, besides any debounced check the text assignments above have
                // started.
                vm.CheckScriptInfoIsCompleted();
            }
            catch (Exception) { }
        }
    }
}
