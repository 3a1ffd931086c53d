/*
 * Holds one third-party account's submission form: cover path, title, description, category index,
 * a label list and a list of recommended labels. The label list always ends with an input-editor
 * item added by the constructor. Additions insert before it, deletions skip it, and the tag check
 * counts it as one entry. iLeftLabelItemCount tracks how many more labels may be added; it starts
 * at 10, drops on each add and rises on each delete. Every add and delete, and a successful cover
 * pick, re-runs CheckScriptInfoIsCompleted. That method sets bInfoCompleted from the fields that
 * accountConfig marks as shown.
 */
using RALVAZA;
using static Zenterix.VideoManagerWindow.Model.VideoNetService;
using Zenterix.VideoManagerWindow.ViewModel.ManuScriptEditPage;
using BelvaTra.MsgBox;
using BelvaTra.UI;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Zenterix.VideoManagerWindow.ViewModel.ManuScriptEditPage
{
    //第三方账号信息VM
    public class ThirdPartyAccountScriptVM : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// Seeds the list with the editor item so that Count starts at 1. DoAddLabelItem,
        /// DeleteLastLabelItem and the tag check all depend on this item staying last. Assigning a
        /// new collection through vLabelItemList drops it.
        /// </summary>
        public ThirdPartyAccountScriptVM()
        {
            //添加标签输入初始化项
            ManuScriptEditViewModel.LabelListItemInfo tInputItemInfo = new ManuScriptEditViewModel.LabelListItemInfo();
            tInputItemInfo.eItemType = ManuScriptEditViewModel.LabelItemType.kInputEditor;
            vLabelItemList.Add(tInputItemInfo);
            return;
        }


        #region 外部只读参数
        public RALVAZA.ThirdAuthBindInfo accountInfo
        {
            get { return _accountInfo; }
            set { Set("accountInfo", ref _accountInfo, value); }
        }
        /// <summary>
        /// Decides which fields CheckScriptInfoIsCompleted requires. While it is null, that check
        /// returns at once and leaves bInfoCompleted unchanged.
        /// </summary>
        public Zenterix.VideoManagerWindow.Model.VideoNetService.ThirdPartyAccountConfig accountConfig
        {
            get { return _accountConfig; }
            set { Set("accountConfig", ref _accountConfig, value); }
        }
        /// <summary>
        /// Inside this class, only CheckScriptInfoIsCompleted writes this value.
        /// </summary>
        public bool bInfoCompleted
        {
            get { return _bInfoCompleted; }
            set { Set("bInfoCompleted", ref _bInfoCompleted, value); }
        }
        public bool bIsExpand
        {
            get { return _bIsExpand; }
            set { Set("bIsExpand", ref _bIsExpand, value); }
        }
        #endregion

        #region 投稿内容数据
        /// <summary>
        /// Setting the cover, title or description through these properties does not re-run
        /// CheckScriptInfoIsCompleted. Only the cover command calls it after a change, so title and
        /// description edits need the check called separately.
        /// </summary>
        public string sCoverPath
        {
            get { return _sCoverPath; }
            set { Set<string>("sCoverPath", ref _sCoverPath, value); }
        }
        public string sScriptTitle
        {
            get { return _sScriptTitle; }
            set { Set<string>("sScriptTitle", ref _sScriptTitle, value); }
        }
        public string sDescription
        {
            get { return _sDescription; }
            set { Set<string>("sDescription", ref _sDescription, value); }
        }
        /// <summary>
        /// A plain field with no change notification. -1 means nothing is chosen, which the check
        /// treats as incomplete when bShowCatalog is set.
        /// </summary>
        public int iCatalogSelectIndex = -1;
        #endregion

        #region 标签数据
        //标签提示  数量
        public bool bShowLabelLimitCountTips
        {
            get { return _bShowLabelLimitCountTips; }
            set { Set("bShowLabelLimitCountTips", ref _bShowLabelLimitCountTips, value); }
        }
        public bool bShowLabelHasExistTips
        {
            get { return _bShowLabelHasExistTips; }
            set { Set("bShowLabelHasExistTips", ref _bShowLabelHasExistTips, value); }
        }
        /// <summary>
        /// Not derived from the list's Count, so replacing vLabelItemList does not reset it.
        /// DoAddLabelItem refuses to add once it reaches 0.
        /// </summary>
        public int iLeftLabelItemCount
        {
            get { return _iLeftLabelItemCount; }
            set { Set("iLeftLabelItemCount", ref _iLeftLabelItemCount, value); }
        }
        public ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo> vLabelItemList
        {
            get { return _vLabelItemList; }
            set { Set("vLabelItemList", ref _vLabelItemList, value); }
        }
        #region 推荐标签
        public ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo> vRecommendLabelItemList
        {
            get { return _vRecommendLabelItemList; }
            set { Set("vRecommendLabelItemList", ref _vRecommendLabelItemList, value); }
        }
        #endregion
        #endregion
        #region Member Var
        bool _bInfoCompleted = false;
        bool _bIsExpand = false;
        RALVAZA.ThirdAuthBindInfo _accountInfo = null;
        Zenterix.VideoManagerWindow.Model.VideoNetService.ThirdPartyAccountConfig _accountConfig = null;
        private string _sCoverPath = "";
        private string _sScriptTitle = "";
        private string _sDescription = "";
        //标签提示  数量
        private bool _bShowLabelLimitCountTips = false;
        private bool _bShowLabelHasExistTips = false;
        private int _iLeftLabelItemCount = 10;
        private ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo> _vLabelItemList = new ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo>();
        #region 推荐标签
        /// <summary>
        /// Fallback names, used when UpdateRecommendLabel receives null or an empty list.
        /// </summary>
        private string[] _RecommendLabelStringList = { "精彩", "搞笑", "录播", "集锦", "解说" };
        private ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo> _vRecommendLabelItemList = new ObservableCollection<ManuScriptEditViewModel.LabelListItemInfo>();
        DelegateCommand _ExpandIconCommand = null;
        #endregion
        #endregion //End Member Var

        #region UI Coomand
        public DelegateCommand ExpandIconCommand
        {
            get
            {
                // Created on first read and then reused. It toggles bIsExpand on each execution
                // and ignores its parameter.
                return _ExpandIconCommand
                       ?? (_ExpandIconCommand = new DelegateCommand(obj =>
                       {
                           bIsExpand = !bIsExpand;
                       }));
            }
        }
        public DelegateCommand ThirdAuthAccountScriptCoverClickCommand => _ThirdAuthAccountScriptCoverClickCommand
                                                                          ?? (_ThirdAuthAccountScriptCoverClickCommand = new DelegateCommand(OnThirdAuthAccountScriptCoverClickCommand));
        DelegateCommand _ThirdAuthAccountScriptCoverClickCommand = null;
        /// <summary>
        /// Opens a single-file picker limited to .jpg and .jpeg. A file larger than the limit is
        /// refused with a message box parented to the edit window, and sCoverPath keeps its
        /// previous value. An accepted file is stored and then triggers the completeness check. Any
        /// exception is caught and dropped, so a failure here shows nothing to the user.
        /// </summary>
        private void OnThirdAuthAccountScriptCoverClickCommand(object obj)
        {
            try
            {
                var dlg = new OpenFileDialog
                {
                    RestoreDirectory = true,
                    Multiselect = false,
                    Filter = @"Image Files|*.jpg;*.jpeg"
                };
                if (dlg.ShowDialog() == true)
                {
                    // 判断图片大小是否大于500kb
                    var fi = new FileInfo(dlg.FileName);
                    // The limit is 500 * 1024 = 512000 bytes. A 600 KB file (614400 bytes) is
                    // refused, while a file of exactly 512000 bytes is accepted.
                    if (fi.Length > 500 * 1024)
                    {
                        MsgBoxService.ShowAsync(new MsgBoxOption
                        {
                            MsgText = "图片过大！",
                            ParentWnd = ManuScriptEditViewModel.Instance().CurrentEditWindow,
                            CancelVisible = false
                        });
                    }
                    else
                    {
                        sCoverPath = dlg.FileName;
                        // 检查是否完善资料
                        CheckScriptInfoIsCompleted();
                    }
                }
            }
            catch (Exception e)
            {
            }
            return;
        }
        //标签点击处理  点击后删除该标签
        DelegateCommand _LabelItemClickCommand = null;
        public DelegateCommand LabelItemClickCommand => _LabelItemClickCommand
                                                        ?? (_LabelItemClickCommand = new DelegateCommand(OnLabelItemClick));
        /// <summary>
        /// Removes the clicked label. A null parameter, or one that is not a LabelListItemInfo, is
        /// ignored.
        /// </summary>
        private void OnLabelItemClick(object obj)
        {
            if (obj == null)
                return;
            var labelItemInfo = obj as ManuScriptEditViewModel.LabelListItemInfo;
            if (labelItemInfo == null)
                return;

            _DeleteLabelListItem(labelItemInfo);
            return;
        }

        // 已有标签点击添加
        DelegateCommand _RecommendLabelItemClickCommand = null;
        public DelegateCommand RecommendLabelItemClickCommand => _RecommendLabelItemClickCommand
                                                                  ?? (_RecommendLabelItemClickCommand = new DelegateCommand(OnRecommendLabelItemClick));
        /// <summary>
        /// Adds the label by name through DoAddLabelItem, so the same limit, trimming and duplicate
        /// checks apply. The recommended entry itself stays in its list.
        /// </summary>
        private void OnRecommendLabelItemClick(object obj)
        {
            if (obj == null)
                return;
            var labelItemInfo = obj as ManuScriptEditViewModel.LabelListItemInfo;
            if (labelItemInfo == null)
                return;

            DoAddLabelItem(labelItemInfo.sLabelName);
            return;
        }
        #endregion

        #region Public Func
        //更新推荐标签时调用
        public void UpdateRecommendLabel(List<string> vRecommendLabelList)
        {
            // The update is posted to the UI thread and runs asynchronously, so the list may not
            // have changed yet when this method returns. Null or empty input restores the fallback
            // names. Otherwise the list is replaced with the given names in order, keeping any
            // duplicates or blank entries exactly as passed.
            BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
            {
                if (vRecommendLabelList == null || vRecommendLabelList.Count <= 0)
                {
                    vRecommendLabelItemList.Clear();
                    foreach (string sLabelItem in _RecommendLabelStringList)
                    {
                        ManuScriptEditViewModel.LabelListItemInfo infoTT = new ManuScriptEditViewModel.LabelListItemInfo();
                        infoTT.sLabelName = sLabelItem;
                        vRecommendLabelItemList.Add(infoTT);
                    }
                    return;
                }
                vRecommendLabelItemList.Clear();
                foreach (string sLabelItem in vRecommendLabelList)
                {
                    ManuScriptEditViewModel.LabelListItemInfo infoTT = new ManuScriptEditViewModel.LabelListItemInfo();
                    infoTT.sLabelName = sLabelItem;
                    vRecommendLabelItemList.Add(infoTT);
                }
                return;
            }));
        }

        #region 增删标签项
        /// <summary>
        /// Runs synchronously on the calling thread, unlike deletion. Both tips are cleared first
        /// so that only the latest outcome shows. The checks then run in order: limit, trimming,
        /// empty text (ignored silently) and duplicates. A null sText throws at Trim, and the catch
        /// swallows it.
        /// </summary>
        public void DoAddLabelItem(string sText)
        {
            try
            {
                bShowLabelLimitCountTips = false;
                bShowLabelHasExistTips = false;
                if (iLeftLabelItemCount <= 0)
                {
                    bShowLabelLimitCountTips = true;
                    return;
                }
                string sRefineText = sText.Trim();
                if (sRefineText.Length <= 0)
                {
                    return;
                }
                //检测是否存在
                foreach (var itemInfo in vLabelItemList)
                {
                    // Only entries of type kItem are compared, so the editor item never counts as
                    // a duplicate. The == test is ordinal and case-sensitive: "  abc " trims to
                    // "abc" and matches an existing "abc", but "ABC" does not.
                    if (itemInfo.eItemType == ManuScriptEditViewModel.LabelItemType.kItem)
                    {
                        if (itemInfo.sLabelName == sRefineText)
                        {
                            bShowLabelHasExistTips = true;
                            return;
                        }
                    }
                }
                // Count - 1 is the editor's index, so inserting there places the new label just
                // before it. With only the editor present, Count is 1 and the label goes in at
                // index 0.
                var indexTT = vLabelItemList.Count - 1;
                var info = new ManuScriptEditViewModel.LabelListItemInfo();
                info.sLabelName = sRefineText;
                vLabelItemList.Insert(indexTT, info);
                iLeftLabelItemCount--;
                // 检查是否完善资料
                CheckScriptInfoIsCompleted();
            }
            catch
            {
            }
        }
        //删除最后一个标签项
        public void DeleteLastLabelItem()
        {
            // A Count of 1 or less means only the editor, or nothing, is present.
            if (vLabelItemList.Count <= 1)
                return;

            // Count - 2 is the last real label. For example, the list [A, B, editor] has Count 3,
            // so index 1 selects B.
            var labelItem = vLabelItemList[vLabelItemList.Count - 2];
            if (labelItem != null)
                _DeleteLabelListItem(labelItem);
            return;
        }
        /// <summary>
        /// The tips are cleared at once, but the counter increment, the removal and the
        /// completeness check are posted to the UI thread. Straight after this returns, the item
        /// may still be in the list.
        /// </summary>
        private void _DeleteLabelListItem(ManuScriptEditViewModel.LabelListItemInfo labelItem)
        {
            if (labelItem == null)
                return;

            bShowLabelLimitCountTips = false;
            bShowLabelHasExistTips = false;

            BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
            {
                iLeftLabelItemCount++;
                vLabelItemList.Remove(labelItem);
                // 检查是否完善资料
                CheckScriptInfoIsCompleted();
            }));
            return;
        }
        #endregion

        #region Public Func
        /// <summary>
        /// 检查是否完善资料
        /// </summary>
        public void CheckScriptInfoIsCompleted()
        {
            try
            {
                if (accountConfig == null)
                {
                    return;
                }
                // 检查封面
                if (accountConfig.bShowCover && (sCoverPath.Length <= 0))
                {
                    if (bInfoCompleted != false)
                    {
                        bInfoCompleted = false;
                    }
                    return;
                }
                // 检查标题
                if (accountConfig.bShowTitile && (sScriptTitle.Length <= 0))
                {
                    if (bInfoCompleted != false)
                    {
                        bInfoCompleted = false;
                    }
                    return;
                }
                // 检查描述
                if (accountConfig.bShowDesc && (sDescription.Length <= 0))
                {
                    if (bInfoCompleted != false)
                    {
                        bInfoCompleted = false;
                    }
                    return;
                }
                // 检查tag
                if (accountConfig.bShowTags && (vLabelItemList.Count <= 1))
                {
                    if (bInfoCompleted != false)
                    {
                        bInfoCompleted = false;
                    }
                    return;
                }
                // 检查分类
                if (accountConfig.bShowCatalog && (iCatalogSelectIndex < 0))
                {
                    if (bInfoCompleted != false)
                    {
                        bInfoCompleted = false;
                    }
                    return;
                }

                // 已经完善资料 可以同步至其他平台
                if (bInfoCompleted != true)
                {
                    bInfoCompleted = true;
                }
            }
            catch
            {

            }
        }
        #endregion
        #endregion
    }
}
