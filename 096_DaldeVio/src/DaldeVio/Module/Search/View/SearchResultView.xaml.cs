/*
 * Handles clicks in the associated-word list of the search popup. Both handlers take the clicked
 * element's Tag as a ColorTextModel and ignore anything else. Clicking the text starts a search
 * for that word; clicking its enter button opens a live room or a game's live list, depending on
 * the word type. Each completed action saves the word through SearchCtrlVm.InsertRecord and
 * reports the click with the typed keyword and the word's position in AssociateWordWithColor.
 * Errors are logged, not rethrown.
 */
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Search.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static DaldeVio.Module.Search.ViewModel.SearchCtrlVm;

namespace DaldeVio.Module.Search.View
{
    /// <summary>
    /// AssociateResultView.xaml 的交互逻辑
    /// </summary>
    public partial class AssociateResultView : UserControl
    {
        public AssociateResultView()
        {
            InitializeComponent();
        }
        private void TextGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FrameworkElement obj = sender as FrameworkElement;
                if (obj == null)
                {
                    return;
                }

                ColorTextModel item = obj.Tag as ColorTextModel;

                // Empty text is rejected here because it would otherwise be both searched and
                // stored as a record.
                if (item == null || string.IsNullOrEmpty(item.text))
                {
                    return;
                }

                // Search and record insertion come before the report, so the keyword reported is
                // whatever sInputKeyword holds after these calls.
                SearchVm.Instance.GoToSearch(item.text);
                SearchCtrlVm.Instance.InsertRecord(item.text);

                List<Tuple<string, string>> vParams = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("keyword", SearchCtrlVm.Instance.sInputKeyword),
                    new Tuple<string, string>("indexpos", SearchCtrlVm.Instance.AssociateWordWithColor.IndexOf(item).ToString()),
                    new Tuple<string, string>("associate", item.text)
                };

                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/search_automated",
                                                              "点击联想词",
                                                              vParams,
                                                              "通用页面",
                                                              "顶部导航/搜索浮窗");
            }
            catch (Exception exc)
            {
                // Errors from navigation, record insertion or reporting end up here and are only
                // logged, so once an earlier step throws, the later steps are skipped.
                LogHelper.LogError(exc.Message);
            }
        }
        private void Enter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FrameworkElement obj = sender as FrameworkElement;
                if (obj == null)
                {
                    return;
                }

                ColorTextModel item = obj.Tag as ColorTextModel;

                // Unlike the text handler, this one does not require non-empty text; the type and
                // id alone decide the action.
                if (item == null)
                {
                    return;
                }

                // Type 1 needs a positive lPid to open that room; type 2 needs a positive lId to
                // open the game list. Any other combination, such as type 1 with lPid 0, returns
                // without navigating, reporting or recording.
                if (item.iWordType == 1 && item.lPid > 0)
                {

                    SearchVm.Instance.GoToRoom(true, item.lPid);

                    List<Tuple<string, string>> vParams = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("keyword", SearchCtrlVm.Instance.sInputKeyword),
                        new Tuple<string, string>("indexpos", SearchCtrlVm.Instance.AssociateWordWithColor.IndexOf(item).ToString()),
                        new Tuple<string, string>("associate", item.text),
                        new Tuple<string, string>("anchor_uid", item.lPid.ToString())
                    };

                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/search_automated_live",
                                                                  "点击联想词中进入直播间按钮",
                                                                  vParams,
                                                                  "通用页面",
                                                                  "顶部导航/搜索浮窗");
                }
                else if (item.iWordType == 2 && item.lId > 0)
                {
                    // Convert.ToInt32 throws OverflowException for an id above Int32.MaxValue; the
                    // catch below logs it, and the word is then neither opened, reported nor
                    // recorded.
                    int value = Convert.ToInt32(item.lId);
                    SearchVm.Instance.GoToLives(value, item.text);

                    List<Tuple<string, string>> vParams = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("keyword", SearchCtrlVm.Instance.sInputKeyword),
                        new Tuple<string, string>("indexpos", SearchCtrlVm.Instance.AssociateWordWithColor.IndexOf(item).ToString()),
                        new Tuple<string, string>("associate", item.text),
                        new Tuple<string, string>("game_id", item.lId.ToString())
                    };

                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/search_automated_game",
                                                                 "点击联想词中进入列表按钮",
                                                                 vParams,
                                                                 "通用页面",
                                                                 "顶部导航/搜索浮窗");
                }
                else
                {
                    return;
                }

                // Reached only after one of the two branches completes, so the word is stored as a
                // record only when an action was taken.
                SearchCtrlVm.Instance.InsertRecord(item.text);
            }

            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
        }
    }
}
