/*
 * Click and visibility handlers for the search popup's history panel, acting through the shared
 * SearchCtrlVm and SearchVm singletons. History items, hot-key items and hot-key entry buttons
 * carry their data in the sender's Tag; a click searches or navigates, records the term with
 * InsertRecord and reports an event through WelriTo. The advertisement area can be closed or
 * clicked, and a click runs the landing action and then asks the owning popup to close through
 * CloseAction. Each time the panel becomes visible it requests ad info, unless GetCloseSearchAdv
 * returns true or the last request was less than ten seconds earlier.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Search.ViewModel;
using BelvaTra.Report;
using BelvaTra.UI;

namespace DaldeVio.Module.Search.View;

public partial class SearchHistoryView
{
    /// <summary>
    /// Ticks of the last ad request; it starts at 0, so the first time the panel becomes visible
    /// always passes the ten-second check.
    /// </summary>
    private long _lastImpressionTime;

    /// <summary>
    /// Set by SearchCtrl to close its popup; the invoke uses a null check, so an unset action is
    /// skipped.
    /// </summary>
    public Action CloseAction { get; set; }

    public SearchHistoryView()
    {
        InitializeComponent();
    }

    private void ItemSearch_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // The search term comes from the sender's Tag; a missing, non-string or empty Tag does
            // nothing.
            if ((sender as FrameworkElement)?.Tag is not string str || str.Length <= 0)
                return;
            SearchVm.Instance.GoToSearch(str);
            SearchCtrlVm.Instance.InsertRecord(str);
            var rptParams = new List<Tuple<string, string>> { new("keyword", str) };
            WelriTo.ReportEventWithPropParam("click/search_history", "点击搜索历史", rptParams, "通用页面", "顶部导航/搜索浮窗");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void DelRecord_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // A missing or non-string Tag passes null to DeleteRecord.
            var linkContent = (sender as FrameworkElement)?.Tag as string;
            SearchCtrlVm.Instance.DeleteRecord(linkContent);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void ClearAll_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            SearchCtrlVm.Instance.DeleteAllRecord();
            WelriTo.ReportEventWithPropParam("click/clean_history", "点击清空搜索历史按钮", null, "通用页面", "顶部导航/搜索浮窗");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void Enter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // Type 1 with a positive lPid opens a room, type 2 with a positive lId opens a list,
            // and anything else returns without recording the term.
            if ((sender as FrameworkElement)?.Tag is not HotKeyWithIndex tag)
                return;
            if (tag.iWordType == 1 && tag.lPid > 0)
            {
                SearchVm.Instance.GoToRoom(true, tag.lPid);
                // indexpos is the item's position in HotKeyWord, or -1 if the item is no longer in
                // that list.
                var rptParams = new List<Tuple<string, string>>
                {
                    new("keyword", tag.HotKey),
                    new("indexpos", SearchCtrlVm.Instance.HotKeyWord.IndexOf(tag).ToString()),
                    new("anchor_uid", tag.lPid.ToString())
                };
                WelriTo.ReportEventWithPropParam("click/hot_search_live", "点击热搜词中进入直播间按钮", rptParams, "通用页面", "顶部导航/搜索浮窗");
            }
            else
            {
                if (tag.iWordType != 2 || tag.lId <= 0L)
                    return;
                // Convert.ToInt32 throws OverflowException for an lId above int.MaxValue; the
                // catch logs it and the term is not recorded.
                var num = Convert.ToInt32(tag.lId);
                SearchVm.Instance.GoToLives(num, tag.HotKey);
                var rptParams = new List<Tuple<string, string>>
                {
                    new("keyword", tag.HotKey),
                    new("indexpos", SearchCtrlVm.Instance.HotKeyWord.IndexOf(tag).ToString()),
                    new("game_id", tag.lId.ToString())
                };
                WelriTo.ReportEventWithPropParam("click/hot_search_game", "点击热搜词中进入列表按钮", rptParams, "通用页面", "顶部导航/搜索浮窗");
            }

            // Reached only after one of the two navigation branches has run.
            SearchCtrlVm.Instance.InsertRecord(tag.HotKey);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }


    private void HotKey_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Requires a HotKeyWithIndex Tag whose HotKey is non-empty, bound to hotKey.
            if ((sender as FrameworkElement)?.Tag is not HotKeyWithIndex {HotKey: { Length: > 0 } hotKey} tag)
                return;

            SearchVm.Instance.GoToSearch(hotKey);
            var rptParams = new List<Tuple<string, string>>
            {
                new("keyword", tag.HotKey),
                new("indexpos", SearchCtrlVm.Instance.HotKeyWord.IndexOf(tag).ToString())
            };
            WelriTo.ReportEventWithPropParam("click/hot_search", "点击热搜词", rptParams, "通用页面", "顶部导航/搜索浮窗");
            SearchCtrlVm.Instance.InsertRecord(tag.HotKey);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void CloseAdvertiseButton_OnClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // Keeps the close button from taking focus, hides the ad by clearing SearchAdState and
            // passes 3 to CloseTrack.
            CloseAdvertiseButton.Focusable = false;
            SearchCtrlVm.Instance.SearchAdState = false;
            SearchCtrlVm.Instance.CloseTrack(3);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void SearchAd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // Run the landing action and mark the event handled so it goes no further, then ask
            // the owning popup to close.
            SearchCtrlVm.Instance.AdvertiseLanding();
            e.Handled = true;
            CloseAction?.Invoke(); // 通知关闭父弹窗
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void SearchHistoryWnd_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // NewValue is the boxed IsVisible value; only becoming visible can request an ad.
            bool.TryParse(e.NewValue.ToString(), out var ret);
            if (ret)
            {
                if (SearchCtrlVm.Instance.GetCloseSearchAdv())
                    return;
                // Throttle example: shown at 0 s and again at 8 s, the second show is skipped; a
                // show at 12 s sends a new request, because the timestamp only moves when a
                // request is made.
                if (DateTime.Now.Ticks - _lastImpressionTime <= TimeSpan.FromSeconds(10).Ticks)
                    return;
                _lastImpressionTime = DateTime.Now.Ticks;
                SearchCtrlVm.Instance.ReqSearchAdvertiseInfo();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
