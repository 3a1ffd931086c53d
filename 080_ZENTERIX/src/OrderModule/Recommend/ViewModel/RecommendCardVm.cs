/*
 * Parses recommendation-card responses into CardView and CardItem objects, manages one shared
 * big-card view with its adorner, opens the order page through the message bus, and reports card
 * impressions. GetMasterRecommendCardViewData decodes the outer structure and picks one of three
 * parsers by iAppId to decode the inner bytes. Each parser passes its item list to
 * GetCardItemList, which builds up to eight cards and starts their image loads. The big card and
 * adorner are created lazily and then reused, so Play and Stop only act once GetRecommendBigCard
 * has run. Errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BelvaTra.Report;
using Zenterix.OrderModule.Helpers;
using Zenterix.OrderModule.Recommend.Model;
using Zenterix.OrderModule.Recommend.View;
using ZENTERIX;
using BelvaTra.UI;
using BelvaTra.UI.Adorner;
using BelvaTra.Tools;
using System.Collections.ObjectModel;
using VelreNex.SolvoVo;
using BelvaTra.MsgBus;
using VelreNex.DraroRia;
using Wup;
using Wup.Jce;

namespace Zenterix.OrderModule.Recommend.ViewModel
{
    /// <summary>
    /// 首页-推荐-小卡片
    /// </summary>
    public class RecommendCardVm : ViewModelBase
    {
        /// <summary>
        /// Created on the first GetAdornerView call and kept afterwards, bound to the card passed
        /// at that time.
        /// </summary>
        private AdornerView _adornerView;
        private RecommendBigCard _recommendBigCard;
        /// <summary>
        /// Instance shares one lazily built object; the public constructor still lets other code
        /// make separate instances with their own adorner and big card.
        /// </summary>
        private static readonly Lazy<RecommendCardVm> Lazy = new Lazy<RecommendCardVm>(() => new RecommendCardVm());
        public static RecommendCardVm Instance => Lazy.Value;

        public RecommendCardVm()
        {
        }
        
        /// <summary>
        /// Only the first call uses card; later calls return the existing view whatever card is
        /// passed. The mouse-leave handler is copied from LeaveRecommendBigCardAction at creation,
        /// so that property must be set before the first call for the adorner to see it.
        /// </summary>
        public AdornerView GetAdornerView(RecommendBigCard card)
        {
            if (_adornerView == null)
            {
                _adornerView = new AdornerView();
                _adornerView.SetPageView(card);
                // 打开动画设置为160ms
                _adornerView.InitAnimation(0.16);
                _adornerView.OnMouseLeaveAction = LeaveRecommendBigCardAction;
            }
            return _adornerView;
        }

        public RecommendBigCard GetRecommendBigCard()
        {
            // Creates the big card on first use; Play and Stop reach it only through this field,
            // so they do nothing until this has been called.
            return _recommendBigCard ?? (_recommendBigCard = new RecommendBigCard());
        }

        /// <summary>
        /// 播放陪玩视频
        /// </summary>
        /// <param name="sUrl"></param>
        public void Play(string sUrl)
        {
            if (!string.IsNullOrWhiteSpace(sUrl))
            {
                // Blank URLs are ignored, as is any call made before the big card exists.
                _recommendBigCard?.Play(sUrl);
            }
        }
        
        /// <summary>
        /// 停止播放视频
        /// </summary>
        public void Stop()
        {
            _recommendBigCard?.Stop();
        }
        
        /// <summary>
        /// Read once by GetAdornerView when the adorner is created; reassigning it later does not
        /// reach that adorner.
        /// </summary>
        public Action LeaveRecommendBigCardAction { get; set; }
        
        /// <summary>
        /// 解析大神推荐卡片列表数据
        /// </summary>
        /// <param name="jce"></param>
        /// <returns></returns>
        public CardView GetMasterRecommendCardViewData(JceStruct jce)
        {
            // Created before the try, so an exception after this point returns this
            // default-titled, empty CardView instead of null, while the explicit checks below
            // return null.
            var res = new CardView();
            try
            {
                var rsp = WupHelper.JceToResp<MasterRecommendCard>(jce);
                if (rsp == null)
                {
                    LogHelper.LogError("GetMasterRecommendCardViewData error, rsp is null.");
                    return null;
                }

                // A zero iAppId is rejected in the same way as missing data.
                if (rsp.vData == null || rsp.iAppId == 0)
                {
                    LogHelper.LogError($"GetMasterRecommendCardViewData error, data is null, rsp.iAppId:{rsp.iAppId}");
                    return null;
                }

                ObservableCollection<CardItem> cardItem = null;
                // Each iAppId picks a parser that decodes vData into a different response type;
                // e.g. iAppId 4 matches none, cardItem stays null and the method returns null.
                if (rsp.iAppId == 1)
                {
                    cardItem = GetGameCenterCardData(rsp);
                }
                else if (rsp.iAppId == 2)
                {
                    cardItem = GetHomePageCardData(rsp);
                }
                else if (rsp.iAppId == 3)
                {
                    cardItem = GetClassPageCardData(rsp);
                }

                if (cardItem == null)
                {
                    LogHelper.LogError($"GetMasterRecommendCardViewData error, cardItem is null, rsp.iAppId:{rsp.iAppId}");
                    return null;
                }
                
                // Title and subtitle keep CardView's defaults unless the response carries
                // non-blank text.
                if (!string.IsNullOrWhiteSpace(rsp.Title))
                {
                    res.Title = rsp.Title;
                }
                
                if (!string.IsNullOrWhiteSpace(rsp.SubTitle))
                {
                    res.SubTitle = rsp.SubTitle;
                }
                
                // Replaces the collection object rather than adding to the existing one.
                res.CardList = cardItem;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            
            return res;
        }

        /// <summary>
        /// 解析游戏厅推荐卡片数据
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        private ObservableCollection<CardItem> GetGameCenterCardData(MasterRecommendCard card)
        {
            try
            {
                // vData holds the serialized inner response; if decoding throws, the catch below
                // logs it and the method returns null.
                var rsp = WupHelper.ByteToResp<ACGetPCGameHallMasterListRsp>(card.vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("GetGameCenterCardData error, rsp is null.");
                    return null;
                }

                // An empty item list gives null, which makes GetMasterRecommendCardViewData return
                // null rather than an empty section.
                if (rsp.vItem == null || rsp.vItem.Count <= 0)
                {
                    LogHelper.LogError("GetGameCenterCardData error, rsp vItem is null.");
                    return null;
                }

                // The outer card is passed along so its title, game name and source type reach
                // every item.
                return GetCardItemList(rsp.vItem, card);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// 解析首页推荐卡片数据
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        private ObservableCollection<CardItem> GetHomePageCardData(MasterRecommendCard card)
        {
            try
            {
                // Same flow as GetGameCenterCardData, decoding a different response type.
                var rsp = WupHelper.ByteToResp<ACGetPCHomePageMasterListRsp>(card.vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("GetHomePageCardData error, rsp is null.");
                    return null;
                }

                if (rsp.vItem == null || rsp.vItem.Count <= 0)
                {
                    LogHelper.LogError("GetHomePageCardData error, rsp vItem is null.");
                    return null;
                }

                return GetCardItemList(rsp.vItem, card);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// 解析陪玩页推荐卡片数据
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        private ObservableCollection<CardItem> GetClassPageCardData(MasterRecommendCard card)
        {
            try
            {
                // Same flow again, with the third response type.
                var rsp = WupHelper.ByteToResp<ACGetPCMasterListByGameRsp>(card.vData.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError("GetClassPageCardData error, rsp is null.");
                    return null;
                }

                if (rsp.vItem == null || rsp.vItem.Count <= 0)
                {
                    LogHelper.LogError("GetClassPageCardData error, rsp vItem is null.");
                    return null;
                }

                return GetCardItemList(rsp.vItem, card);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// 获取CardItem列表
        /// </summary>
        /// <param name="vItem"></param>
        /// <param name="rsp"></param>
        /// <returns></returns>
        private ObservableCollection<CardItem> GetCardItemList(List<ACPCMasterListItem> vItem, MasterRecommendCard rsp)
        {
            try
            {
                var res = new ObservableCollection<CardItem>();
                var nIndex = 1;
                foreach (var item in vItem)
                {
                    // Positions are numbered from 1 and the loop stops after 8; e.g. 10 items give
                    // cards at positions 1 to 8, and the last two are dropped.
                    if (nIndex > 8)
                    {
                        break;
                    }
                    // Each iteration declares its own card variable, so the image callbacks below
                    // each capture the card they were started for.
                    var card = new CardItem {IndexPos = nIndex, AnchorPid = item.lUid, AnchorName = item.sNick, OrderPanelUrl = item.sOrderPannelUrl};
                    if (item.tMisc != null)
                    {
                        // Checked in this order so live overrides online when both flags are 1;
                        // with neither flag set, the status stays None.
                        if (item.tMisc.iOnline == 1)
                        {
                            card.AnchorStatus = UserStatus.Online;
                        }

                        if (item.tMisc.iLiving == 1)
                        {
                            card.AnchorStatus = UserStatus.Living;
                        }

                        // Only here are the placeholder texts replaced, e.g. a count of 12 and a
                        // rate of 98 give 服务12人 and 好评率98%.
                        card.Recipients = $"服务{item.tMisc.iCustomerCount}人";
                        card.Favorable = $"好评率{item.tMisc.iGoodRate}%";
                    }

                    if (item.tPrice != null)
                    {
                        // Prices arrive in hundredths and are cut to whole units by integer
                        // division, e.g. 1999 becomes 19; IsFree tests the raw value, so 50 shows
                        // a price of 0 without being free.
                        card.AccompanyingPrice = item.tPrice.lFinalPrice / 100;
                        card.IsFree = item.tPrice.lFinalPrice == 0;
                        card.OriginalPrice = item.tPrice.lOriginalPrice / 100;
                    }

                    if (item.tSkill != null)
                    {
                        card.SkillId = item.tSkill.iSkillId;
                        card.SkillIconUrl = item.tSkill.sIcon;
                        // A non-blank level is shown in place of the skill name.
                        card.SkillName = string.IsNullOrWhiteSpace(item.tSkill.sLevel) ? item.tSkill.sName : item.tSkill.sLevel;
                    }

                    // 标签
                    if (item.vTag != null)
                    {
                        // Scans tags in order until the first one that yields a center tag. The
                        // type-1 check sits before the break, so a type-1 tag still sets
                        // TagIconUrl when it comes right after the chosen tag; tags after that are
                        // not seen.
                        var centerTagType = CenterTagType.CenterTagType_None;
                        foreach (var t in item.vTag)
                        {
                            if (t.iShowType == 1)
                            {
                                card.TagIconUrl = t.sImageUrl;
                            }

                            if (centerTagType != CenterTagType.CenterTagType_None)
                            {
                                break;
                            }

                            if (t.iShowType == 3)
                            {
                                // A type-3 tag counts only when it has a non-blank name and an
                                // extra map. Each color in the map overrides the default only when
                                // present and non-empty, and the tag is Normal when it has an icon
                                // URL, else Text.
                                if (t.mpExtra != null && !string.IsNullOrWhiteSpace(t.sName))
                                {
                                    if (t.mpExtra.TryGetValue("gradientEndColor", out var endColor)
                                        && !string.IsNullOrEmpty(endColor))
                                    {
                                        card.TagBgV2 = endColor;
                                    }
                                    if (t.mpExtra.TryGetValue("gradientStartColor", out var startColor)
                                        && !string.IsNullOrEmpty(startColor))
                                    {
                                        card.TagBgV1 = startColor;
                                    }
                                    if (t.mpExtra.TryGetValue("textColor", out var textColor)
                                        && !string.IsNullOrEmpty(textColor))
                                    {
                                        card.TagTextFg = textColor;
                                    }
                                    card.TagTextIcon = t.sIconUrl;
                                    card.TagText = t.sName;
                                    centerTagType = !string.IsNullOrWhiteSpace(t.sIconUrl) ? 
                                        CenterTagType.CenterTagType_Normal : CenterTagType.CenterTagType_Text;
                                }
                            }
                            else if (t.iShowType == 2 
                                     && !string.IsNullOrWhiteSpace(t.sName))
                            {
                                // A type-2 tag with a name uses one fixed color for both gradient
                                // ends and always renders as text.
                                card.TagText = t.sName;
                                card.TagBgV2 = "#35FFE44D";
                                card.TagBgV1 = "#35FFE44D";
                                centerTagType = CenterTagType.CenterTagType_Text;
                            }
                            
                            // Written on every pass, so after the loop it holds the chosen type,
                            // or None when no tag qualified.
                            card.CenterTagType = centerTagType;
                        }
                    }

                    // The cover falls back step by step: the first video's sCover, then its first
                    // frame, then the avatar URL; only the first video entry is used.
                    string coverUrl = item.sAvatarUrl;
                    string sFirstFrame = "";
                    if (item.vCoverVideoInfo != null && item.vCoverVideoInfo.Count > 0)
                    {
                        var videoCover = item.vCoverVideoInfo[0];
                        // 优先使用sCover封面图，为空使用首帧图
                        var sVideoCover = videoCover.sCover;
                        if (!string.IsNullOrWhiteSpace(videoCover.sFirstFrame))
                        {
                            sFirstFrame = videoCover.sFirstFrame;
                            if (string.IsNullOrWhiteSpace(sVideoCover))
                            {
                                sVideoCover = videoCover.sFirstFrame;
                            }
                        }
                        
                        if (!string.IsNullOrWhiteSpace(sVideoCover))
                        {
                            coverUrl = sVideoCover;
                        }
                        
                        // 云游消息就是直接从卡片里面取的m3u8
                        card.M3u8Url = videoCover.sM3u8Url;
                    }

                    // 内容播放封面图片
                    if (!string.IsNullOrWhiteSpace(sFirstFrame))
                    {
                        // Sizes 0 and 0 make the key start with 0-0-; the load finishes later, so
                        // FirstFrame is set after the card is already in the list.
                        var sImageMd5 = ImageDownLoadHelper.GetUrlMd5(sFirstFrame, 0, 0);
                        ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, sFirstFrame, 0, 0,
                            (key, image) =>
                            {
                                // The helper passes back the key it was given, so this check ties
                                // the callback to its own request.
                                if (key != sImageMd5)
                                    return;
                                card.FirstFrame = image;
                            });
                    }

                    // 自选内容封面图片
                    if (!string.IsNullOrWhiteSpace(coverUrl))
                    {
                        // Same load-from-cache-or-download path, this time for the cover.
                        var sImageMd5 = ImageDownLoadHelper.GetUrlMd5(coverUrl, 0, 0);
                        ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, coverUrl, 0, 0,
                            (key, image) =>
                            {
                                if (key != sImageMd5)
                                    return;
                                card.CoverImage = image;

                                // With no first-frame URL, the cover also serves as FirstFrame.
                                if (string.IsNullOrWhiteSpace(sFirstFrame))
                                {
                                    card.FirstFrame = image;
                                }
                            });
                    }
                    
                    // Cards keep CardItem's default title unless the outer response has a
                    // non-blank one.
                    if (!string.IsNullOrWhiteSpace(rsp.Title))
                    {
                        card.Title = rsp.Title;
                    }

                    card.GameName = rsp.GameName;
                    card.SrcType = rsp.SrcType;

                    res.Add(card);
                    nIndex += 1;
                }

                return res;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            // Reached only after an exception, so a failure partway through discards the cards
            // already built.
            return null;
        }

        /// <summary>
        /// Builds the order page address by appending master_uid, skill_id and srctype query
        /// parameters; all three are numbers, so no escaping is applied.
        /// </summary>
        public void OpenOrderH5Page(long masterUid, int skillId, int iType)
        {
            try
            {
                var sUrl = "https://app.example?telmeto=accompanymasterpage";
                var sb = new StringBuilder();
                sb.Append(sUrl);
                sb.Append("&master_uid=");
                sb.Append(masterUid);
                sb.Append("&skill_id=");
                sb.Append(skillId);
                sb.Append("&srctype=");
                sb.Append(iType.ToString());
                var url = sb.ToString();
                
                // sSource tags the message with this module's name.
                var telmeTo = new TelmeTo
                {
                    sUrl = url,
                    sSource = "Zenterix.OrderModule"
                };
                // The page is not opened directly; a message is posted to the bus and whoever
                // handles TelmeTo opens it.
                MsgService.PostMsg(telmeTo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 陪玩卡片曝光
        /// </summary>
        /// <param name="items"></param>
        /// <param name="uidSet"></param>
        public void ImpressionRecommendCard(List<CardItem> items, HashSet<long> uidSet)
        {
            // uidSet belongs to the caller and is updated here, so a pid is reported only once for
            // as long as the caller keeps the same set, across calls too.
            try
            {
                foreach (var item in items)
                {
                    // 防止一个大神多个位置曝光导致一个用户曝光统计会有多条
                    if (uidSet.Contains(item.AnchorPid))
                    {
                        continue;
                    }
                    
                    uidSet.Add(item.AnchorPid);
                    var sModuleName = "游戏厅";
                    var gameName = item.GameName;
                    // SrcType 208 switches the module name; any other value keeps the default.
                    if (item.SrcType == 208)
                    {
                        // 首页上来源区分
                        sModuleName = "首页";
                    }
                    // The label joins game name, title and position, e.g. game X, the default
                    // title and position 3 give X/滴滴上分/3.
                    var sLabel = $"{gameName}/{item.Title}/{item.IndexPos}";
                    var param = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("master_uid", item.AnchorPid.ToString()),
                        new Tuple<string, string>("skill_id", item.SkillId.ToString()),
                        new Tuple<string, string>("indexpos", item.IndexPos.ToString()),
                        new Tuple<string, string>("origin_price", item.OriginalPrice.ToString()),
                        new Tuple<string, string>("price", item.AccompanyingPrice.ToString()),
                    };
                    // Prices are reported in the whole units stored on the card, not the raw
                    // hundredths.
                    WelriTo.ReportEventWithPropParam("show/master_card", "曝光陪玩卡片", param,
                        sModuleName, sLabel);
                }
            }
            catch (Exception e)
            {
                // An exception stops the loop; pids added before it stay in uidSet, so those cards
                // are not reported again with the same set.
                LogHelper.LogError(e.Message);
            }
        }
    }
}
