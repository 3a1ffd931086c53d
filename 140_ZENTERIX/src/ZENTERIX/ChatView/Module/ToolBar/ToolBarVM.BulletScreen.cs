extern alias im;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelvaTra;
using BelvaTra.Net;
using Wup;
using ZENTERIX;
using Zenterix.ChatView.Model;
using Zenterix.ChatView.Module.ToolBar.BulletFilter;
using SettingFetchReq = im::ZENTERIX.SettingFetchReq;
using SettingFetchRsp = im::ZENTERIX.SettingFetchRsp;

namespace Zenterix.ChatView.Module.ToolBar
{
    /// <summary>
    /// The viewer's own barrage settings on the tool bar: the keyword filter (BulletScreenFilterCtrl),
    /// kept by liveui as the "blockwords" setting and handed to the player's barrage, and the fans
    /// barrage colour (FansBulletScreenCtrl) that the viewer's fans badge unlocks.
    /// </summary>
    public partial class ToolBarVM
    {
        /// <summary>
        /// The keywords are kept as one setting value, split by this character.
        /// </summary>
        private const char cKeywordSplit = '\u0001';

        private ObservableCollection<FilterItem> _vFilter = new ObservableCollection<FilterItem>();
        public ObservableCollection<FilterItem> vFilter
        {
            get => _vFilter;
            set => Set(nameof(vFilter), ref _vFilter, value);
        }

        /// <summary>
        /// Enables the filter's input while the list holds fewer than ten keywords.
        /// </summary>
        public Action<bool> ActSetBulletScreenFilterWndInputFieldEnable { get; set; }

        public BulletScreenFilterKeywordsHelper BulletScreenFilterKeywords { get; } = new BulletScreenFilterKeywordsHelper();

        /// <summary>
        /// Asks liveui for the viewer's keywords; the answer replaces the list and the player's filter.
        /// </summary>
        public void FetchUserBulletScreenFilterKeyword()
        {
            try
            {
                var req = new SettingFetchReq { tId = FXService.Instance.UserId(), vKeys = new List<string> { "blockwords" } };
                var treq = new TafReq { reqPack = WupHelper.MakeupPacket(req, "liveui", "getUserSetting") };
                treq.OnCallRsp = obj =>
                {
                    try
                    {
                        var rsp = obj.iSuccess == 0 && obj.rspPack != null ? WupHelper.PacketToResp<SettingFetchRsp>(obj.rspPack) : null;
                        if (rsp?.vItems == null || rsp.vItems.Count == 0)
                        {
                            return;
                        }
                        var vKeyword = (rsp.vItems[0].sValue ?? "").Split(cKeywordSplit, StringSplitOptions.RemoveEmptyEntries).ToList();
                        vFilter = new ObservableCollection<FilterItem>(vKeyword.Select(s => new FilterItem { sItem = s }));
                        ActSetBulletScreenFilterWndInputFieldEnable?.Invoke(vFilter.Count < 10);
                        BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(vKeyword);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(treq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static TafReq MakeSetUserFilterKeywordReq(UserId tId, IEnumerable<FilterItem> vItem)
        {
            var req = new SettingSetupReq
            {
                tId = tId,
                vItems = new List<UserSettingItem>
                {
                    new UserSettingItem { sKey = "blockwords", sValue = string.Join(cKeywordSplit, vItem.Where(o => !string.IsNullOrEmpty(o.sItem)).Select(o => o.sItem)) }
                }
            };
            return new TafReq { reqPack = WupHelper.MakeupPacket(req, "liveui", "setUserSetting") };
        }

        /// <summary>
        /// Saves the list as it stands and hands it to the player's filter, whatever liveui answers.
        /// </summary>
        public void UpdateUserFilterBulletScreenKeyword()
        {
            try
            {
                NetService.Instance.Req(MakeSetUserFilterKeywordReq(FXService.Instance.UserId(), vFilter));
                BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(vFilter.Where(o => !string.IsNullOrEmpty(o.sItem)).Select(o => o.sItem).ToList());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The colour picked, 0 to 7 (0 the plain white), and its 0xRRGGBB value.
        /// </summary>
        public int iSelectorId = 0;
        public int iBulletScreenColor = 0xFFFFFF;

        public LocalBadgeInfo localBadgeInfo = new LocalBadgeInfo();

        /// <summary>
        /// The viewer's badge state in this room, as the fans badge holds it.
        /// </summary>
        public void CheckBulletScreenSetting()
        {
            localBadgeInfo = Module.FansBadgeEx.ViewModel.FansBadgeVMEx.Instance.DoGetLocalBadgeInfo();
        }

        private List<string> _vTips = new List<string>();
        /// <summary>
        /// The tip of each colour, by selector id: what unlocks it.
        /// </summary>
        public List<string> vTips
        {
            get => _vTips;
            set => Set(nameof(vTips), ref _vTips, value);
        }

        public void UpdateBulletScreenSetting()
        {
            var info = localBadgeInfo;
            var vTip = new List<string> { "" };
            if (!info.bOpenFansBadge)
            {
                vTip.AddRange(Enumerable.Repeat("主播暂未开通粉丝徽章", 7));
            }
            else if (info.bHaveBadgeOfAnchor && info.iBadgeLevel == 0)
            {
                // The badge worn is another anchor's.
                vTip.AddRange(Enumerable.Repeat("请佩戴主播的粉丝徽章", 7));
            }
            else
            {
                vTip.AddRange(new[] { 4, 6, 8, 10, 14, 18 }.Select(i => $"{i}级徽章解锁"));
                vTip.Add(info.bAnchorOpenSuperFansBadge || info.bIsSuperFan ? "超粉专属" : "钻粉专属");
            }
            vTips = vTip;
        }
    }
}
