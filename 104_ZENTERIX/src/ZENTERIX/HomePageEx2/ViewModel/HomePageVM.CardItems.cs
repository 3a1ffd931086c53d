/*
 * Turns recommended-list items from the server into CardInfo view models for the home page, and
 * sends the live-list header request that brings those items in. GenerateCardItem filters each
 * PcRecItem by content and view type and routes it to the ad, mix, emulator, video or live
 * builder. GenerateIneractData then decodes the attached interaction bytes into a typed payload
 * plus a shared BaseInteractData summary. ReqLivingItem throttles repeat requests, resets exposure
 * and paging state, and builds a GetPcRecListHeaderByGameReq with advertising ext info taken from
 * a plugin. It sends that request with a context dictionary that reaches the
 * OnPcRecListHeaderByGame callback. EnterLive and ChangeSelectedTag drive the request and the tag
 * menus from navigation, and share fields such as sGameName, lReqUid, iCurrentPage and sCurTagId
 * with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Zenterix.HomePageEx2.View;
using Zenterix.HomePageEx2.Model;
using BelvaTra;
using static BelvaTra.Log.LogUtils;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using BelvaTra.MsgBox;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;

using Zenterix.HomePageEx2;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Returns a filled CardInfo, or null in these cases: the item is missing; its content type
        /// is not 0 or 1; it is an M card with no MCard or an unhandled card type; or it is a mix
        /// card whose first entry is not type 7. Any exception is logged and also yields null.
        /// iListRequestId is only passed on to the ad card setup.
        /// </summary>
        private CardInfo GenerateCardItem(ZENTERIX.PcRecItem cardItem, int iListRequestId)
        {
            try
            {
                if (cardItem == null || cardItem.tItem == null ||
                   (cardItem.tItem.iContentType != 0 &&
                    cardItem.tItem.iContentType != 1))
                {
                    return null;
                }
                CardInfo resItem = new CardInfo();
                // Trace id and context are set before branching, so the object handed to the ad
                // and emulator setters already carries them.
                resItem.sTraceId = cardItem.tItem.sTraceId;
                resItem.mpContext = cardItem.mpContext;

                // View type 11 marks a composite M card whose subtype picks the builder; every
                // other view type is built as a live room card.
                if (cardItem.tItem.iViewType == 11)
                {
                    ZENTERIX.MCard mCard = cardItem.tItem.tMCard;
                    if (mCard == null)
                    {
                        return null;
                    }
                    // 上报相关
                    resItem.iReportCardType = mCard.iCardType;
                    switch ((ZENTERIX.EMCardType)mCard.iCardType)
                    {
                        // 广告相关
                        case ZENTERIX.EMCardType.CARD_AD:   //拉广告配置，固定位置显示
                            // The ad setter returns the card to use, and that returned object is
                            // the one that receives interaction data; interact type 5 reads its
                            // tAdvInfo.
                            resItem = AdvertiseVM.Instance.SetAdvCard(mCard, resItem, PriviZa.EAdvertiseType.HomePageCardReq, iListRequestId);
                            GenerateIneractData(resItem, cardItem);
                            return resItem;

                        //导量卡片
                        case ZENTERIX.EMCardType.CARD_MIX:
                            {
                                // The card type is set to promotion before the check, but only a
                                // first mix entry with iType 7 produces a card. Otherwise the
                                // break leaves the switch and control reaches the final return
                                // null.
                                resItem.eCardType = CardType.kPromotion;
                                if (mCard.vMixCard != null && mCard.vMixCard.Count > 0)
                                {
                                    ZENTERIX.MixCard csgoMixCard = mCard.vMixCard[0];
                                    if (csgoMixCard != null && csgoMixCard.iType == 7)
                                    {
                                        resItem.sJumpUrl = csgoMixCard.sAction;
                                        resItem.sCoverUrl = csgoMixCard.sCoverUrl;
                                        resItem.sLiveDesc = csgoMixCard.sTitle;
                                        resItem.sNick = csgoMixCard.sSubTitle;
                                        resItem.lReportId = csgoMixCard.iId;
                                        GenerateIneractData(resItem, cardItem);
                                        return resItem;
                                    }
                                }
                                break;
                            }

                        // 模拟器
                        case ZENTERIX.EMCardType.CARD_PC_EMULATOR:
                            // When the marker file exists, a debug string from AdvertiseVM
                            // replaces the first emulator entry's action, unless it equals -9999
                            // or there are no emulator entries. This changes the incoming MCard
                            // before SetHomePageEmuator sees it.
                            if (File.Exists("C:\\huyatest1111.test"))
                            {
                                string DebugString = AdvertiseVM.Instance.GetDebugString("EmulatorLanding");
                                if (DebugString != "-9999" && mCard != null && mCard.vEmulator != null && mCard.vEmulator.Count > 0)
                                {
                                    mCard.vEmulator[0].sAction = DebugString;
                                }
                            }
                            resItem = AdvertiseVM.Instance.SetHomePageEmuator(mCard, cardItem.tItem.sTraceId, resItem);
                            GenerateIneractData(resItem, cardItem);
                            return resItem;

                        // 视频
                        case ZENTERIX.EMCardType.CARD_MOMENT:
                        {
                            // Video cards return without calling GenerateIneractData, so they
                            // carry no interaction payload.
                            HandleVideoCardItem(resItem, cardItem.tItem, mCard);
                            return resItem;
                        }

                        default:
                            return null;
                    }
                }
                else
                {
                    // HandleLiveCardItem must run first because the mini game and type 7 branches
                    // of GenerateIneractData take their title from resItem.sNick.
                    HandleLiveCardItem(resItem, cardItem.tItem);
                    GenerateIneractData(resItem, cardItem);
                    return resItem;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Chooses by cardItem.iInteractType. Types 1, 2, 3, 6 and 7 decode vInteractData into a
        /// typed payload and, when decoding succeeds, add a BaseInteractData summary so every kind
        /// can be shown the same way. Type 5 builds the summary from ad info already on the card,
        /// while 4 and unknown types change nothing. A null payload or a failed decode leaves
        /// tBaseInteractData as it was.
        /// </summary>
        public void GenerateIneractData(CardInfo resItem, ZENTERIX.PcRecItem cardItem)
        {
            if (resItem == null || cardItem == null)
            {
                return;
            }
            // 互动视频
            if (cardItem.iInteractType == 1)
            {
                if (cardItem.vInteractData == null)
                {
                    return;
                }
                resItem.tAccompanyInteractData = GenerateAccompanyInteract(cardItem.vInteractData);

                // 为了统一处理，给一个通用互动信息
                if (resItem.tAccompanyInteractData != null)
                {
                    // The accompany summary uses the skill icon as its icon and the nickname as
                    // its title.
                    resItem.tBaseInteractData = new BaseInteractData 
                    { 
                        sAvatar = resItem.tAccompanyInteractData.sAvatar,
                        sIcon = resItem.tAccompanyInteractData.sSkillIcon,
                        sTitle = resItem.tAccompanyInteractData.sNickName,
                        sDesc = resItem.tAccompanyInteractData.sDesc,
                        sActionTxt =  resItem.tAccompanyInteractData.sActionTxt,
                        eType = ZENTERIX.EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY
                    };
                }
            }
            // 互动游戏
            else if (cardItem.iInteractType == 2)
            {
                if (cardItem.vInteractData == null)
                {
                    return;
                }
                resItem.tSimulatorInteractData = GenerateSimulatorInteract(cardItem.vInteractData);

                // 为了统一处理，给一个通用互动信息
                if (resItem.tSimulatorInteractData != null)
                {
                    // Simulator summaries carry two button texts: sActionTxt from the download
                    // button and sActionTxtOpen from the play button.
                    resItem.tBaseInteractData = new BaseInteractData
                    {
                        sAvatar = resItem.tSimulatorInteractData.sAvatar,
                        sIcon = resItem.tSimulatorInteractData.sLogo,
                        sTitle = resItem.tSimulatorInteractData.sNickName,
                        sDesc = resItem.tSimulatorInteractData.sDesc,
                        sActionTxt = resItem.tSimulatorInteractData.sBtnDownloadTxt,
                        sActionTxtOpen = resItem.tSimulatorInteractData.sBtnPlayTxt,
                        eType = ZENTERIX.EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR
                    };
                }
            }
            // 互动关注
            else if (cardItem.iInteractType == 3)
            {
                if (cardItem.vInteractData == null)
                {
                    return;
                }
                resItem.tFollowInteractData = GenerateFollowInteract(cardItem.vInteractData);

                // 为了统一处理，给一个通用互动信息
                if (resItem.tFollowInteractData != null)
                {
                    // Follow payloads have no icon, so the summary icon is an empty string.
                    resItem.tBaseInteractData = new BaseInteractData
                    {
                        sAvatar = resItem.tFollowInteractData.sAvatar,
                        sIcon = "",
                        sTitle = resItem.tFollowInteractData.sNick,
                        sDesc = resItem.tFollowInteractData.sDesc,
                        sActionTxt = resItem.tFollowInteractData.sActionTxt,
                        eType = ZENTERIX.EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW
                    };
                }
            }
            // 陪练
            else if (cardItem.iInteractType == 4)
            {
            }
            // 广告
            else if (cardItem.iInteractType == 5)
            {
                // This branch reads no interaction bytes; it needs tAdvInfo on the card, returns
                // if that is null, and tags the summary with the NONE type.
                if (resItem.tAdvInfo == null)
                {
                    return;
                }

                // 为了统一处理，给一个通用互动信息
                resItem.tBaseInteractData = new BaseInteractData
                {
                    sAvatar = "",
                    sIcon = resItem.tAdvInfo.sIconUrl,
                    sTitle = resItem.tAdvInfo.sBrand,
                    sDesc = resItem.tAdvInfo.sTitle,
                    sActionTxt = resItem.tAdvInfo.sActionTxt,
                    eType = ZENTERIX.EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_NONE
                };
            }
            // 小游戏
            else if (cardItem.iInteractType == 6)
            {
                if (cardItem.vInteractData == null)
                {
                    return;
                }
                resItem.tMiniGameInteractData = GenerateMiniGameInteract(cardItem.vInteractData);

                if (resItem.tMiniGameInteractData != null)
                {
                    // The title comes from the card's nick, not the payload, and both action texts
                    // use the single button text.
                    resItem.tBaseInteractData = new BaseInteractData
                    {
                        sAvatar = resItem.tMiniGameInteractData.sAvatar,
                        sIcon = resItem.tMiniGameInteractData.sIcon,
                        sTitle = resItem.sNick,
                        sDesc = resItem.tMiniGameInteractData.sDesc,
                        sActionTxt = resItem.tMiniGameInteractData.sActionTxt,
                        sActionTxtOpen = resItem.tMiniGameInteractData.sActionTxt,
                        eType = ZENTERIX.EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME
                    };
                }
            }
            // 陪打
            else if (cardItem.iInteractType == 7)
            {
                if (cardItem.vInteractData == null)
                {
                    return;
                }
                resItem.tHandleGameInteractData = GenerateHandleGameInteract(cardItem.vInteractData);

                // 为了统一处理，给一个通用互动信息
                if (resItem.tHandleGameInteractData != null)
                {
                    // The icon is read through tHandleGameInfo, which GenerateHandleGameInteract
                    // fills only when the payload has tGameHandleInfo.
                    resItem.tBaseInteractData = new BaseInteractData
                    {
                        sAvatar = resItem.tHandleGameInteractData.sAvatar,
                        sIcon = resItem.tHandleGameInteractData.tHandleGameInfo.gameIcon,
                        sTitle = resItem.sNick,
                        sDesc = resItem.tHandleGameInteractData.sDesc,
                        sActionTxt = resItem.tHandleGameInteractData.sBtnDownloadTxt,
                        sActionTxtOpen = resItem.tHandleGameInteractData.sBtnPlayTxt,
                        eType = ZENTERIX.EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE
                    };
                }
            }
        }

        /// <summary>
        /// Fills a video card from the first moment in mCard.vMomentCard and from the UserRecItem's
        /// corner marks. An empty moment list is logged and the card gets no video fields.
        /// Exceptions are logged here and not rethrown, so GenerateCardItem still returns the card
        /// as filled so far.
        /// </summary>
        private void HandleVideoCardItem(CardInfo resItem, ZENTERIX.UserRecItem cardItem, ZENTERIX.MCard mCard)
        {
            try
            {
                if (mCard.vMomentCard == null || mCard.vMomentCard.Count <= 0)
                {
                    resItem = null;
                    LogHelper.LogError("mCard.vMomentCard is empty.");
                    return;
                }

                ZENTERIX.MomentInfo momentInfo = mCard.vMomentCard[0];
                resItem.eCardType = CardType.kVideoCard;
                resItem.sLiveDesc = momentInfo.sTitle;
                resItem.sNick = momentInfo.sNickName;
                resItem.lPresenterId = momentInfo.lUid;
                // Cover, video model and report id are set only when the moment has video info;
                // otherwise lReportId keeps its default.
                if (momentInfo.tVideoInfo != null)
                {
                    resItem.sCoverUrl = momentInfo.tVideoInfo.sVideoCover;
                    resItem.tVideoInfo = new VideoCardModel();
                    resItem.tVideoInfo.lVid = momentInfo.tVideoInfo.lVid;
                    resItem.tVideoInfo.sVideoDuration = momentInfo.tVideoInfo.sVideoDuration;
                    resItem.tVideoInfo.iCTime = momentInfo.iCTime;
                    resItem.lReportId = resItem.lPresenterId;
                }

                // Corner marks are placed by iPos: 4 is audience count, 2 right top, 1 left top, 6
                // left bottom and 3 above left bottom; other positions are ignored. For positions
                // 4, 6 and 3 a later mark overwrites an earlier one.
                if (cardItem.vCornerMarks != null)
                {
                    int topNum = 0;
                    foreach (var mark in cardItem.vCornerMarks)
                    {
                        if (mark.iPos == 4)
                        {
                            resItem.sAudienceCount = mark.sText;
                        }
                        else if (mark.iPos == 2)
                        {
                            // Only the first two right-top marks with text are used, and
                            // blue-light marks count toward that limit. Example: marks A (blue
                            // light), B and C at position 2 put A into sBlueLight and B into the
                            // right-top fields. C is skipped because topNum is already 2.
                            if (mark.sText != null && topNum < 2)
                            {
                                // 只保留一个蓝光
                                if (mark.sText.Contains("蓝光"))
                                {
                                    resItem.sBlueLight = mark.sText;
                                }
                                else
                                {
                                    // 最多显示两个
                                    if (!string.IsNullOrEmpty(mark.iBackImage))
                                    {
                                        // A mark with a background image fills the text-icon style
                                        // fields, and one without fills the plain text and icon
                                        // fields. If the two counted marks differ in style, both
                                        // sets end up filled.
                                        resItem.sRightTopTextIconBgUrl = mark.iBackImage;
                                        resItem.sRightTopTextIconUrl = mark.sIcon;
                                        resItem.sRightTopTextIconTextColor = mark.sTextColor;
                                        resItem.sRightTopTextIconText = mark.sText;
                                    }
                                    else
                                    {
                                        resItem.sRightTopNormalText = mark.sText;
                                        resItem.sRightTopNormalIcon = mark.sIcon;
                                    }
                                }

                                topNum++;
                            }
                        }
                        else if (mark.iPos == 1)
                        {
                            // The left-top slot keeps the first mark that sets non-empty text. A
                            // mark with empty text leaves both checks empty, so a later position-1
                            // mark can still take the slot.
                            if (string.IsNullOrEmpty(resItem.sLeftTopTextIconText) && string.IsNullOrEmpty(resItem.sLeftTopNormalText))
                            {
                                if (!string.IsNullOrEmpty(mark.iBackImage))
                                {
                                    resItem.sLeftTopTextIconBgUrl = mark.iBackImage;
                                    resItem.sLeftTopTextIconUrl = mark.sIcon;
                                    resItem.sLeftTopTextIconTextColor = mark.sTextColor;
                                    resItem.sLeftTopTextIconText = mark.sText;
                                }
                                else
                                {
                                    resItem.sLeftTopNormalText = mark.sText;
                                }
                            }
                        }
                        else if (mark.iPos == 6)
                        {
                            // The background is set only when present, but icon, color and text
                            // are always overwritten, so the last position-6 mark wins.
                            if (!string.IsNullOrEmpty(mark.iBackImage))
                            {
                                resItem.sLeftBottomTextIconBgUrl = mark.iBackImage;
                            }
                            resItem.sLeftBottomNormalIcon = mark.sIcon;
                            resItem.sLeftBottomNormalTextColor = mark.sTextColor;
                            resItem.sLeftBottomNormalText = mark.sText;
                        }
                        else if (mark.iPos == 3)
                        {
                            // Same rule for position 3: the last such mark sets the upper
                            // left-bottom text, color and icon.
                            if (!string.IsNullOrEmpty(mark.iBackImage))
                            {
                                resItem.sLeftBottomUpperIconBgUrl = mark.iBackImage;
                            }
                            resItem.sLeftBottomUpperText = mark.sText;
                            resItem.sLeftBottomUpperTextColor = mark.sTextColor;
                            resItem.sLeftBottomUpperIcon = mark.sIcon;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"HandleLiveCardItem error:{ex.Message}");
            }
        }

        /// <summary>
        /// Fills a live room card from the UserRecItem, with the presenter uid as report id. Corner
        /// marks follow the video-card rules, except that position 10, not 6 or 3, supplies the
        /// upper left-bottom text and color, with no icon or background. Exceptions are logged and
        /// not rethrown.
        /// </summary>
        private void HandleLiveCardItem(CardInfo resItem, ZENTERIX.UserRecItem cardItem)
        {
            try
            {
                resItem.eCardType = CardType.kLive;
                resItem.sLiveDesc = cardItem.sTitle;
                resItem.sNick = cardItem.sNickName;
                resItem.sCoverUrl = cardItem.sCoverUrl;
                resItem.sGameName = cardItem.sGameName;
                resItem.lPresenterId = cardItem.lUid;
                resItem.lReportId = resItem.lPresenterId;
                resItem.iGameId = cardItem.iGameId;
                if (cardItem.vCornerMarks != null)
                {
                    int topNum = 0;
                    foreach (var mark in cardItem.vCornerMarks)
                    {
                        if (mark.iPos == 4)
                        {
                            resItem.sAudienceCount = mark.sText;
                        }
                        else if (mark.iPos == 2)
                        {
                            if (mark.sText != null && topNum < 2)
                            {
                                // 只保留一个蓝光
                                if (mark.sText.Contains("蓝光"))
                                {
                                    resItem.sBlueLight = mark.sText;
                                }
                                else
                                {
                                    // 最多显示两个
                                    if (!string.IsNullOrEmpty(mark.iBackImage))
                                    {
                                        resItem.sRightTopTextIconBgUrl = mark.iBackImage;
                                        resItem.sRightTopTextIconUrl = mark.sIcon;
                                        resItem.sRightTopTextIconTextColor = mark.sTextColor;
                                        resItem.sRightTopTextIconText = mark.sText;
                                    }
                                    else
                                    {
                                        resItem.sRightTopNormalText = mark.sText;
                                        resItem.sRightTopNormalIcon = mark.sIcon;
                                    }
                                }

                                topNum++;
                            }
                        }
                        else if (mark.iPos == 1)
                        {
                            if (string.IsNullOrEmpty(resItem.sLeftTopTextIconText) && string.IsNullOrEmpty(resItem.sLeftTopNormalText))
                            {
                                if (!string.IsNullOrEmpty(mark.iBackImage))
                                {
                                    resItem.sLeftTopTextIconBgUrl = mark.iBackImage;
                                    resItem.sLeftTopTextIconUrl = mark.sIcon;
                                    resItem.sLeftTopTextIconTextColor = mark.sTextColor;
                                    resItem.sLeftTopTextIconText = mark.sText;
                                }
                                else
                                {
                                    resItem.sLeftTopNormalText = mark.sText;
                                }
                            }
                        }
                        else if (mark.iPos == 10)
                        {
                            resItem.sLeftBottomUpperText = mark.sText;
                            resItem.sLeftBottomUpperTextColor = mark.sTextColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"HandleLiveCardItem error:{ex.Message}");
            }
        }

        /// <summary>
        /// Decodes the payload bytes as the server's follow type with WupHelper.ByteToResp and
        /// copies the result into the view-side model. The description is trimmed and sButton
        /// becomes sActionTxt. Null or empty input returns null, and any exception during decoding
        /// or mapping is logged and also returns null, so GenerateIneractData adds no summary.
        /// </summary>
        private FollowInteractData GenerateFollowInteract(List<byte> vInteractData)
        {
            try
            {
                if (vInteractData == null)
                {
                    return null;
                }
                if (vInteractData.Count <= 0)
                {
                    return null;
                }
                // List.ToArray copies the bytes into the array form the decoder takes.
                var item = vInteractData.ToArray();
                var data = WupHelper.ByteToResp<ZENTERIX.FollowInteractData>(item);
                return new FollowInteractData
                {
                    iFollowType = data.iFollowType,
                    sAvatar = data.sAvatar,
                    lPid = data.lPid,
                    sNick = data.sNick,
                    sDesc = data.sDesc.Trim(),
                    sActionTxt = data.sButton
                };
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Builds the simulator payload the same way. Game details are copied only when tGameDetail
        /// is present, so a payload without it gives texts and avatar but no game id, tags or jump
        /// url.
        /// </summary>
        private SimulatorInteractData GenerateSimulatorInteract(List<byte> vInteractData)
        {
            try
            {
                if (vInteractData == null)
                {
                    return null;
                }
                if (vInteractData.Count <= 0)
                {
                    return null;
                }
                SimulatorInteractData resItem = new SimulatorInteractData();
                var item = vInteractData.ToArray();
                var data = WupHelper.ByteToResp<ZENTERIX.SimulatorInteractData>(item);
                resItem.sDesc = data.sDesc.Trim();
                resItem.sBtnDownloadTxt = data.sDownLoadButton;
                resItem.sBtnPlayTxt = data.sPlayButton;
                resItem.sAvatar = data.sAvatar;
                resItem.sNickName = data.sNickName;
                if (data.tGameDetail != null)
                {
                    resItem.lGameId = data.tGameDetail.gameId;
                    resItem.sGameName = data.tGameDetail.gameName;
                    resItem.sLogo = data.tGameDetail.logo;
                    resItem.sMainPic = data.tGameDetail.mainPic;
                    resItem.sGameIntro = data.tGameDetail.gameIntro;
                    resItem.iPostStatus = data.tGameDetail.postStatus;
                    resItem.sAdrPackageName = data.tGameDetail.adrPackageName;
                    resItem.sAdrVersionName = data.tGameDetail.adrVersionName;
                    resItem.sApkInfo = data.tGameDetail.apkInfo;
                    // Tags are wrapped in a new ObservableCollection built from the decoded list.
                    resItem.tags = new ObservableCollection<string>(data.tGameDetail.tags);
                    resItem.sActName = data.tGameDetail.actName;
                    // isReserve is an integer flag; only 1 maps to true.
                    resItem.bIsReserve = (data.tGameDetail.isReserve == 1);
                    resItem.sXfCloudGameId = data.tGameDetail.xfCloudGameId;
                    resItem.sGameBrief = data.tGameDetail.gameBrief;
                    resItem.iGameType = data.tGameDetail.gameType;
                    resItem.sJumpUrl = data.tGameDetail.jumpUrl;
                    if (data.tGameDetail.extInfo != null)
                    {
                        // The numeric channel id is stored as text; sChannel stays unset when
                        // extInfo is missing.
                        resItem.sChannel = data.tGameDetail.extInfo.channelId.ToString();
                    }
                }

                return resItem;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Maps the accompany payload, taking uid, game id, skill name and skill icon from its
        /// tGameInfo. Unlike the follow and simulator decoders, it keeps sDesc untrimmed. Null or
        /// empty input returns null, and exceptions are logged and return null.
        /// </summary>
        private AccompanyInteractData GenerateAccompanyInteract(List<byte> vInteractData)
        {
            try
            {
                if (vInteractData == null)
                {
                    return null;
                }
                if (vInteractData.Count <= 0)
                {
                    return null;
                }

                AccompanyInteractData resItem = new AccompanyInteractData();
                var item = vInteractData.ToArray();
                var data = WupHelper.ByteToResp<ZENTERIX.ACInteractData>(vInteractData.ToArray());
                resItem.sAvatar = data.sAvatar;
                resItem.sNickName = data.sNickName;
                resItem.lUid = data.tGameInfo.lUid;
                resItem.iGameId = data.tGameInfo.iGameId;
                resItem.sSkillName = data.tGameInfo.sSkillName;
                resItem.sSkillIcon = data.tGameInfo.sSkillIcon;
                resItem.sDesc = data.sDesc;
                resItem.sActionTxt = data.sButton;
                return resItem;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Unlike the other decoders, this one checks the decoded object for null before use. The
        /// rank item and mini program are nested optional levels, each copied only when present;
        /// ElementId needs all three levels.
        /// </summary>
        private MiniGameInteractData GenerateMiniGameInteract(List<byte> vInteractData)
        {
            try
            {
                if (vInteractData == null)
                {
                    return null;
                }
                if (vInteractData.Count <= 0)
                {
                    return null;
                }

                MiniGameInteractData resItem = new MiniGameInteractData();
                var item = vInteractData.ToArray();
                var data = WupHelper.ByteToResp<ZENTERIX.MiniGameInteractData>(item);
                if (data == null)
                {
                    return null;
                }

                resItem.sAvatar = data.sAvatar;
                resItem.sDesc = data.sDesc;
                resItem.sActionTxt = data.sButton;

                if (data.tMiniGameRankItem != null)
                {
                    // iIsAd is an integer flag; only 1 makes IsAd true.
                    resItem.IsAd = (data.tMiniGameRankItem.iIsAd == 1);
                    resItem.sName = data.tMiniGameRankItem.sName;
                    resItem.sIcon = data.tMiniGameRankItem.sIcon;

                    if (data.tMiniGameRankItem.tRetMiniProgram != null)
                    {
                        resItem.Id = data.tMiniGameRankItem.tRetMiniProgram.id;
                        resItem.LandingUrl = data.tMiniGameRankItem.tRetMiniProgram.landingUrl;
                        resItem.sMiniGameId = data.tMiniGameRankItem.tRetMiniProgram.miniGameId;
                        resItem.SdkConf = data.tMiniGameRankItem.tRetMiniProgram.sdkConf;
                        resItem.Extra = data.tMiniGameRankItem.tRetMiniProgram.extra;
                        resItem.TraceId = data.tMiniGameRankItem.tRetMiniProgram.traceid;
                        resItem.TemplateId = data.tMiniGameRankItem.tRetMiniProgram.templateId;
                        if (data.tMiniGameRankItem.tRetMiniProgram.element != null)
                        {
                            resItem.ElementId = data.tMiniGameRankItem.tRetMiniProgram.element.elementId;
                        }
                    }
                }

                return resItem;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Maps the payload for interact type 7, trimming the description. The three info fields
        /// are set only when tGameHandleInfo exists and otherwise stay null.
        /// </summary>
        private HandleGameInteractData GenerateHandleGameInteract(List<byte> vInteractData)
        {
            try
            {
                if (vInteractData == null)
                {
                    return null;
                }
                if (vInteractData.Count <= 0)
                {
                    return null;
                }
                HandleGameInteractData resItem = new HandleGameInteractData();
                var item = vInteractData.ToArray();
                var data = WupHelper.ByteToResp<ZENTERIX.GameHandleInteractData>(item);
                resItem.sDesc = data.sDesc.Trim();
                resItem.sBtnDownloadTxt = data.sDownLoadButton;
                resItem.sBtnPlayTxt = data.sPlayButton;
                resItem.sAvatar = data.sAvatar;
                resItem.sNickName = data.sNickName;
                if (data.tGameHandleInfo != null)
                {
                    resItem.tHandleGameInfo = data.tGameHandleInfo.handleGameInfo;
                    resItem.tApkInfo = data.tGameHandleInfo.apkInfo;
                    resItem.tHandleAlertInfo = data.tGameHandleInfo.handleAlertInfo;
                }

                return resItem;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Hooks assigned from outside. ReqLivingItem calls ActScrollToHome after each request it
        /// sends and initializePagination when the page is 0; the null-conditional calls make an
        /// unset hook do nothing.
        /// </summary>
        public Action ActCheckLoadGuruListView { get; set; }
        public Action ActScrollToHome { get; set; }
        public Action initializePagination { get; set; }

        /// <summary>
        /// Returns false without a request when not forced, the game id equals iNeedRetryGameId,
        /// the name equals sGameName and the signed-in uid equals lReqUid; in that case only the
        /// tab report is sent. Otherwise it clears exposure tracking, optionally resets context and
        /// items, records uid and name, and requests page 0 forced with bRetryOnInit set, returning
        /// true. Exceptions are logged and return false.
        /// </summary>
        public bool EnterLive(int iGameId, string GameName, bool bForce, bool bCleanContext, bool bResetAll)
        {
            try
            {
                // 如果发现切换了，则继续请求
                if (!bForce && iGameId == iNeedRetryGameId && GameName == sGameName &&
                    lReqUid == BelvaTra.FXService.Instance.lUid)
                {
                    ReportTabInterface();
                    return false;
                }
                //清除客户端曝光区的值
                vRecommendReportPid.Clear();
                vLiveReportPid.Clear();
                iVirtualCurRepotIndex = iVirtualMaxRepotIndex = 0;
                if (bCleanContext)
                {
                    ResetContext();
                }

                if (bResetAll)
                {
                    ResetAllItems();
                }

                lReqUid = BelvaTra.FXService.Instance.lUid;
                sGameName = GameName;
                // The error count is zeroed here because ReqLivingItem skips that reset when
                // bRetryOnInit is true.
                iErrorTime = 0;
                ReqLivingItem(iGameId, 0, "", true, true);
                // _lastEnterId is recorded only after the request has been issued.
                _lastEnterId = iGameId;
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Stores the selected tag id whenever GameListRsp exists and TagId is non-empty. Only for
        /// TagType 2 with child filter tags present does it rebuild vSecondTags from the tags whose
        /// parent is TagId, each with its own children as third-level tags. Example: X and Z with
        /// parent T and Y with parent X, selecting T, give second tags X and Z, X holding Y, and
        /// bHasThirdMenu true.
        /// </summary>
        public void ChangeSelectedTag(string TagId, int TagType, string TagShowName)
        {
            try
            {
                if (GameListRsp == null || TagId == null || TagId.Length == 0)
                {
                    return;
                }
                SelTagId = TagId;
                if (GameListRsp.vChildFilterTags == null || GameListRsp.vChildFilterTags.Count == 0)
                {
                    return;
                }
                if (TagType != 2)
                {
                    return;
                }
                ObservableCollection<LiveTagItem> liveTagList = new ObservableCollection<LiveTagItem>();
                foreach (var item in GameListRsp.vChildFilterTags)
                {
                    if (item.sParentTagId == TagId)
                    {
                        LiveTagItem SecondTagInfo = new LiveTagItem();
                        SecondTagInfo.TagId = item.sId;
                        SecondTagInfo.TagName = item.sName;
                        SecondTagInfo.TagShowName = item.sName;
                        liveTagList.Add(SecondTagInfo);
                    }
                }
                // bHasThirdMenu is reset first so it ends true only if some second-level tag has
                // children; each second-level tag scans the full child list again.
                bHasThirdMenu = false;
                foreach (var item in liveTagList)
                {
                    ObservableCollection<LiveTagItem> liveThirdTagList = new ObservableCollection<LiveTagItem>();
                    foreach (var third in GameListRsp.vChildFilterTags)
                    {
                        if (third.sParentTagId == item.TagId)
                        {
                            LiveTagItem ThridTagInfo = new LiveTagItem();
                            ThridTagInfo.TagId = third.sId;
                            ThridTagInfo.TagName = third.sName;
                            ThridTagInfo.TagShowName = third.sName;
                            liveThirdTagList.Add(ThridTagInfo);
                        }
                    }
                    item.vChildTagInfos = liveThirdTagList;
                    if (liveThirdTagList.Count > 0 && !bHasThirdMenu)
                        bHasThirdMenu = true;
                }
                // vSecondTags is assigned once, after every second-level tag has its children
                // attached.
                vSecondTags = liveTagList;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Hands the toast call to BelvaTra.UI.Helper.FastInvokeOnUIAsync. An exception while
        /// showing is caught and logged inside the delegate, because it is raised when the delegate
        /// runs.
        /// </summary>
        public void ShowToast(string sToast, BelvaTra.MsgBox.ToastType type)
        {
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    BelvaTra.MsgBox.MsgBoxService.ShowToast(new BelvaTra.MsgBox.ToastOption
                    {
                        ToastType = type,
                        ToastText = sToast,
                    });
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.ToString());
                }
            });
        }

        /// <summary>
        /// The Environment.TickCount64 value, in milliseconds, that ReqLivingItem stored just
        /// before its last send.
        /// </summary>
        public long LastReqTick
        {
            get
            {
                return _reqTick;
            }
        }
        /// <summary>
        /// Sends the list header request for a game, page and tag, with OnPcRecListHeaderByGame as
        /// the response callback. It resets the per-request view state, attaches advertising ext
        /// info and exposure ids, and calls the scroll and pagination hooks after sending.
        /// </summary>
        public void ReqLivingItem(int gameid, int page, string tag, bool bForce = false, bool bRetryOnInit = false)
        {
            try
            {
                // An unforced repeat for the same page, tag and selected game within 30 seconds of
                // the last request is dropped. Example: a call at 0 s and an identical one at 10 s
                // send once; the same call at 31 s sends again.
                if (iCurrentPage == page && sCurTagId == tag && bForce == false && iNaviSelectedGameId == gameid)
                {
                    if (DateTime.Now.Ticks - lTagLastTime < TimeSpan.FromSeconds(30).Ticks)
                        return;
                }
                // Each request starts with a fresh BigCardInfo and refreshed exposure ids for the
                // game, and marks the list as refreshing.
                BigCardInfo = new CardInfo();
                UpdateExposureIds(gameid, 0);
                bRefreshing = true;
                // Only a non-retry request resets the error counter, so retries keep counting
                // errors.
                if (bRetryOnInit == false)
                {
                    iErrorTime = 0;
                }
                // The load mode is set only while there is no game list response yet.
                if (GameListRsp == null)
                {
                    eDataMode = DataMode.DATA_LOAD;
                }

                // Time, page and tag are stored before sending, so the next throttle check
                // compares against this request even if the send fails.
                lTagLastTime = DateTime.Now.Ticks;
                iCurrentPage = page;
                sCurTagId = tag;

                ZENTERIX.GetPcRecListHeaderByGameReq headerByGameReq = new ZENTERIX.GetPcRecListHeaderByGameReq();
                headerByGameReq.tId = BelvaTra.FXService.Instance.UserId(false);
                headerByGameReq.iGameId = gameid;
                headerByGameReq.vContext = vLivePageHeaderContext;
                headerByGameReq.iIpStack = BelvaTra.Net.NetService.Instance.GetIPStack();
                headerByGameReq.mpExtInfo = GetAdvertiseMapExtInfo() ?? new Dictionary<string, string>();
                // Exposure ids come from ReqReportId for this game, read after UpdateExposureIds
                // above.
                headerByGameReq.vExposureId = ReqReportId[gameid];
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(headerByGameReq, "wupui", "getPcRecListHeaderByGame");
                // ListRequestId goes up by one per request and is placed in the context below; the
                // recommend view is cleared before the new data arrives.
                ++ListRequestId;
                RecommendCollectionView = null;
                tafReq.OnCallRsp += OnPcRecListHeaderByGame;
                // The context travels with the request to OnPcRecListHeaderByGame, carrying the
                // retry flag, game id, request id and the ad request unique id.
                Dictionary<string, object> reqContext = new Dictionary<string, object>();
                reqContext.Add("bRetryOnInit", bRetryOnInit);
                reqContext.Add("iGameId", gameid);
                reqContext.Add("iListRequestId", ListRequestId);

                // When the ad ext info has no unique id, an empty one is stored and an error
                // logged, and the funnel tracking call at the end still runs with that empty id.
                if (headerByGameReq.mpExtInfo.ContainsKey("adenv_req_uniq_id") == true)
                {
                    reqContext.Add("adenv_req_uniq_id", headerByGameReq.mpExtInfo["adenv_req_uniq_id"]);
                }
                else
                {
                    reqContext.Add("adenv_req_uniq_id", "");
                    BelvaTra.Log.LogUtils.Error("Advertise", $"{PriviZa.EAdvertiseType.LivePageCardReq}漏斗埋点req上报，adenv_req_uniq_id为空。这不应该出现。", 2);
                }

                tafReq.reqContext = reqContext;
                _reqTick = Environment.TickCount64;
                // The send returns an id kept in iLastReqId; _reqTick is taken just before it.
                iLastReqId = BelvaTra.Net.NetService.Instance.Req(tafReq);

                // After sending, the home scroll hook runs, and a page 0 request also resets
                // pagination.
                ActScrollToHome?.Invoke();

                //初始化
                if (page == 0)
                {
                    initializePagination?.Invoke();
                }

                LogHelper.LogInfo(string.Format("req live list game id:{0}, page:{1}, need retry:{2}, error time:{3}, tag:{4}, reqTick{5}",
                                                gameid, page, bRetryOnInit, iErrorTime, tag, _reqTick));
                AdvertiseVM.Instance.AdvFunnelReqTrack(reqContext["adenv_req_uniq_id"].ToString(), PriviZa.EAdvertiseType.LivePageCardReq);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Set true by ReqLivingItem when a request starts.
        /// </summary>
        public bool bRefreshing { get; set; }
        /// <summary>
        /// Incremented by ReqLivingItem for each request and carried in its context as
        /// iListRequestId.
        /// </summary>
        public int ListRequestId { get; set; }
        public int iCurrentPage { get; set; }

        /// <summary>
        /// Asks the advertising plugin through GetBusData and returns the dictionary found under
        /// AdvertiseMapExtInfo. It returns null when the call reports false, when that key is
        /// absent or holds something other than a string dictionary, or on an exception, which is
        /// logged. ReqLivingItem then falls back to an empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetAdvertiseMapExtInfo()
        {
            try
            {
                Dictionary<string, object> bizData = new Dictionary<string, object>();
                // The key names the request, and the same dictionary is read back after the call
                // for the answer.
                bizData.Add("GetAdvertiseMapExtInfo", null);
                if (!BelvaTra.Plugin.PluginService.Instance.GetBusData("Zenterix.Advertise.dll", bizData))
                {
                    BelvaTra.Log.LogUtils.Error("Advertise", "[LivesVm]GetAdvertiseMapExtInfo error, ret is false.", 2);
                    return null;
                }

                if (bizData.ContainsKey("AdvertiseMapExtInfo") == true)
                    return bizData["AdvertiseMapExtInfo"] as Dictionary<string, string>;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "[LivesVm]GetAdvertiseMapExtInfo Exception: " + ex.Message, 2);
            }

            return null;
        }
    }
}
