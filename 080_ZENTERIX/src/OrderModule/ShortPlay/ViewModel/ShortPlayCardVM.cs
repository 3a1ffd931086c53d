/*
 * Singleton view model that turns a short-drama server response into the card strip and handles
 * card-level actions. GetMasterShortPlayCardViewData decodes the packet and passes the payloads
 * through GetHomePageCardData and GetCardItemList, which build at most eight CardItems. It
 * installs them in a new CardView kept in cardView. Then, on a separate task, it pushes each
 * card's SDK config to the advertising plugin. DeleteCard and the close handler in the view both
 * act on that stored cardView. The class also owns one lazily created big-card view and its
 * adorner, and it sends batched impression reports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin;
using VelreNex.WeChatGame;
using System.Text.Json;
using BelvaTra.MsgBox;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using BelvaTra.UI.Adorner;
using ZENTERIX;
using PriviZa.Landing;
using LogHelper = Zenterix.OrderModule.LogHelper;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using Zenterix.OrderModule.Helpers;
using Wup;
using ToastType = BelvaTra.MsgBox.ToastType;

namespace Zenterix.OrderModule.ShortPlay.ViewModel
{
    public class ShortPlayCardVm : ViewModelBase
    {
        /// <summary>
        /// Lazy creates one instance on first use of Instance; its default mode makes that creation
        /// thread-safe.
        /// </summary>
        private readonly static Lazy<ShortPlayCardVm> Lazy =
            new Lazy<ShortPlayCardVm>(() => new ShortPlayCardVm());

        public static ShortPlayCardVm Instance => Lazy.Value;

        /// <summary>
        /// Replaced on every refresh call; DeleteCard reads whichever instance is current.
        /// </summary>
        public Model.CardView cardView;

        public Action<byte[]> ClickToWeb { get; set; }

        /// <summary>
        /// Loaded by the first refresh task that reaches it, then kept for later refreshes.
        /// </summary>
        private IModulePlugin _advPlugin = null;
        // 广告插件对象的锁
        private readonly object _pluginLock = new object();

        private AdornerView _adornerView;
        private View.ShortPlayBigCard _shortPlayBigCard;

        public ShortPlayCardVm()
        {

        }

        public AdornerView GetAdornerView(View.ShortPlayBigCard card)
        {
            // Built once with the card passed on the first call; later calls return it and ignore
            // their argument.
            if (_adornerView == null)
            {
                _adornerView = new AdornerView();
                _adornerView.SetPageView(card);
                _adornerView.InitAnimation(0.16);
                // The delegate value is copied here, so a LeaveShortPlayBigCardAction assigned
                // after the first call never reaches the adorner.
                _adornerView.OnMouseLeaveAction = LeaveShortPlayBigCardAction;
            }

            return _adornerView;
        }

        public View.ShortPlayBigCard GetShortPlayBigCard()
        {
            // Created lazily once; Play and Stop do nothing until this has run.
            return _shortPlayBigCard ?? (_shortPlayBigCard = new View.ShortPlayBigCard());
        }

        public void Play(string sUrl)
        {
            // Blank URLs are ignored.
            if (!string.IsNullOrWhiteSpace(sUrl))
            {
                _shortPlayBigCard?.Play(sUrl);
            }
        }

        public void Stop()
        {
            _shortPlayBigCard?.Stop();
        }

        public Action LeaveShortPlayBigCardAction { get; set; }

        public Model.CardView GetMasterShortPlayCardViewData(Wup.Jce.JceStruct jce)
        {
            // The field is replaced before any check, so a failed refresh leaves an empty CardView
            // stored while the method returns null.
            cardView = new Model.CardView();
            try
            {
                VelreNex.WeChatGame.ShortPlayInfo rsp = Wup.WupHelper.JceToResp<ShortPlayInfo>(jce);
                if (rsp == null)
                {
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, "GetMasterShortPlayCardViewData error, rsp is null.");
                    return null;
                }

                // A missing payload list or an app id of zero ends the refresh with null and a log
                // line, but no toast.
                if (rsp.vData == null || rsp.iAppId == 0)
                {
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, $"GetMasterShortPlayCardViewData error, data is null, rsp.iAppId:{rsp.iAppId}");
                    return null;
                }

                ObservableCollection<Model.CardItem> cardList = null;
                cardList = GetHomePageCardData(rsp);
                if (cardList == null)
                {
                    // A decode failure inside the helpers arrives here as null and gets the retry
                    // toast.
                    ShowToast("刷新失败，请再次尝试", ToastType.Warning);
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, $"GetMasterShortPlayCardViewData error, cardItem is null, rsp.iAppId:{rsp.iAppId}");
                    return null;
                }

                // Fewer than 8 cards fails the refresh like a missing list: a warning toast, and
                // the shorter list is not installed.
                if (cardList.Count < 8)
                {
                    ShowToast("刷新失败，请再次尝试", ToastType.Warning);
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, "GetMasterShortPlayCardViewData 少于8个卡片，不给刷新");
                    return null;
                }

                // A blank server title keeps the default title.
                if (!string.IsNullOrWhiteSpace(rsp.Title))
                {
                    cardView.Title = rsp.Title;
                }
                cardView.CardList = cardList;

                // 上报卡片数据设置
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // If loading returns null, the task ends without configuring any card.
                        if (_advPlugin == null)
                        {
                            lock (_pluginLock)
                            {
                                _advPlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                            }
                        }
                        if (_advPlugin == null)
                        {
                            return;
                        }
                        // Iterates the list installed above. Each card gets its own
                        // SetTrackSdkConfig, keyed by the type's full name.
                        foreach (var item in cardView.CardList)
                        {
                            PriviZa.Report.SetTrackSdkConfig setTrackSdkConfig = new PriviZa.Report.SetTrackSdkConfig();
                            setTrackSdkConfig.Id = item.sId;
                            setTrackSdkConfig.SdkConf = item.sdkConf;
                            Dictionary<string, string> Extra = item.extra;
                            // serverContextStr is copied to its own field when present, and the
                            // whole extra map is passed as well.
                            if (Extra != null && Extra.ContainsKey("serverContextStr"))
                            {
                                setTrackSdkConfig.ServerContextStr = Extra["serverContextStr"];
                            }
                            setTrackSdkConfig.Extra = Extra;
                            Dictionary<string, object> param = new Dictionary<string, object>
                            {
                                { setTrackSdkConfig.GetType().ToString(), setTrackSdkConfig }
                            };
                            _advPlugin.SetBusData(param);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message);
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
            }
            catch (System.Exception ex)
            {
                // An exception after the view was created still returns that view, possibly partly
                // filled, rather than null.
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message);
            }
            return cardView;
        }

        private ObservableCollection<Model.CardItem> GetHomePageCardData(ShortPlayInfo card)
        {
            try
            {
                List<PcCollectionSlotAdPlaylet> vItem = new List<PcCollectionSlotAdPlaylet>();
                // Entries that fail to decode are dropped rather than failing the whole list.
                foreach (var data in card.vData)
                {
                    PcCollectionSlotAdPlaylet rspItem = Wup.WupHelper.ByteToResp<PcCollectionSlotAdPlaylet>(data);
                    if (rspItem != null)
                    {
                        vItem.Add(rspItem);
                    }
                }

                // If nothing decoded, null is returned and the caller shows the retry toast.
                if (vItem.Count <= 0)
                {
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, "GetHomePageCardData error, rsp vItem is null.");
                    return null;
                }

                return GetCardItemList(vItem, card);
            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message);
            }
            return null;
        }

        private ObservableCollection<Model.CardItem>
            GetCardItemList(List<PcCollectionSlotAdPlaylet> vItem, ShortPlayInfo rsp)
        {
            try
            {
                var cardItemList = new ObservableCollection<Model.CardItem>();
                int index = 0;
                foreach (var item in vItem)
                {
                    // 只需要8个广告物料
                    if (index >= 8) break;
                    // Entries whose payload or retMiniProgram fails to decode are skipped without
                    // using an index, so IndexPos stays 0, 1, 2 and so on among the kept cards.
                    AD.PlayletMiniProgram vData = Wup.WupHelper.ByteToResp<AD.PlayletMiniProgram>(item.vData.ToArray());
                    if (vData == null)
                    {
                        continue;
                    }
                    AD.RetMiniProgram ad = vData.retMiniProgram;
                    if (ad == null)
                    {
                        continue;
                    }
                    var card = new Model.CardItem();
                    card.adv = ad;
                    card.IndexPos = index;
                    card.isAd = vData.isAd == 1;
                    card.advertiseType = PriviZa.EAdvertiseType.ShortPlay;
                    string sImageUrl = ad.image;
                    card.M3u8Url = ad.video;
                    card.sSlotCode = item.slotCode;
                    card.bAdFlag = item.iAdFlag == 1;
                    card.iOperType = item.iOperType;
                    card.sDesc = ad.desc;
                    card.sLandingUrl = ad.landingUrl;
                    card.sMiniGameId = ad.miniGameId;
                    card.sGameName = ad.name;
                    // videoDuration is in milliseconds; the int cast followed by integer division
                    // floors it, so 30500 gives 30 seconds for both the countdown and the mark
                    // ticks.
                    card.iLastVideoDuration = (int)ad.videoDuration / 1000;
                    card.iDuration = (int)ad.videoDuration / 1000;
                    card.sId = ad.id;
                    card.sTraceId = ad.traceid;
                    card.iTemplateId = ad.templateId;
                    card.sdkConf = ad.sdkConf;
                    card.extra = ad.extra;
                    if (ad.extra != null && ad.extra.ContainsKey("adLandingType"))
                    {
                        // Int32.Parse throws on a non-numeric value, and the catch below then
                        // returns null for the whole list.
                        card.LandingType = (PriviZa.EAdLandingType)Int32.Parse(ad.extra["adLandingType"]);
                    }
                    if (ad.element != null)
                    {
                        card.lElementId = ad.element.elementId;
                    }
                    // 前端透出埋点，http使用
                    if (ad.extra != null && ad.extra.ContainsKey("adenv_req_uniq_id"))
                    {
                        card.sAdenvReqUniqId = ad.extra["adenv_req_uniq_id"];
                    }
                    //卡片海报设置
                    if (!string.IsNullOrWhiteSpace(sImageUrl))
                    {
                        string sImageMd5 = ImageDownLoadHelper.GetUrlMd5(sImageUrl);
                        // The callback compares the key, so only the image for this card's URL is
                        // set as its cover.
                        ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, sImageUrl, 0, 0, (key, image) =>
                        {
                            if (key == sImageMd5)
                            {
                                card.CoverImage = image;
                            }
                        });
                    }
                    //标题设置
                    if (!string.IsNullOrWhiteSpace(rsp.Title))
                    {
                        card.Title = rsp.Title;
                    }

                    if (card.bAdFlag)
                    {
                        LogHelper.AdvLogInfo(PriviZa.EAdvertiseType.ShortPlay, $"短剧index={index}, bAdFlag={card.bAdFlag}, iOperType={card.iOperType}");
                    }

                    cardItemList.Add(card);
                    index++;
                }
                return cardItemList;
            }
            catch (System.Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 批量上报卡片曝光
        /// </summary>
        public void ImpressionShortPlayCard(List<Model.CardItem> items, HashSet<string> uidSet)
        {
            try
            {
                // Hand-built JSON array with commas only between entries. Two new cards give
                // [{...},{...}], and no new cards give [].
                string cardContent = "[";
                int cardJsonCount = 0;
                for (int index = 0; index < items.Count; index++)
                {
                    Model.CardItem ad = items[index];
                    // bShowReport makes each card report its impression once; later calls skip it.
                    if (!ad.bShowReport)
                    {
                        ad.bShowReport = true;
                        // Clears progress and play JSON so the impression notice carries no
                        // leftover play data.
                        ad.iPlayProgress = 0;
                        ad.sPlayAmsJson = "";
                        ad.ReportTrack(PriviZa.ETrackType.Impression, true, new PriviZa.Report.NewHsReportInfo
                        {
                            AdStyle = "card" + ad.IndexPos,
                            AdClickArea = "",
                            CloseType = "",
                        });

                        //拼接json
                        Dictionary<string, string> adJson = new Dictionary<string, string>()
                        {
                            {"indexpos", ad.IndexPos.ToString()},
                            {"programsid", ad.sMiniGameId},
                            {"programs_name", ad.sGameName},
                            {"card_type", ad.iOperType.ToString()},
                        };
                        if (cardJsonCount > 0)
                        {
                            cardContent += ",";
                        }
                        cardContent += JsonSerializer.Serialize(adJson);

                        cardJsonCount++;
                    }
                }

                //拼接成json
                cardContent += "]";
                // The analytics event is sent only when at least one card was newly reported.
                if (cardJsonCount > 0)
                {
                    var lst = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("content_list", cardContent),
                    };
                    WelriTo.ReportEventWithPropParam("show/skit_card", "曝光/短剧卡片", lst, "首页", "短剧广场");
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions pass on to the caller instead of being logged here.
                throw ex;
            }
        }

        public void SetClickCallBack(Action<byte[]> cb)
        {
            this.ClickToWeb = cb;
        }

        public void DeleteCard(Model.CardItem data)
        {
            try
            {
                foreach (var card in cardView.CardList)
                {
                    if (card == data)
                    {
                        // Breaking right after Remove is required, because continuing the foreach
                        // over a changed ObservableCollection would throw.
                        cardView.CardList.Remove(data);
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A null cardView or CardList ends here as a logged exception.
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.Message);
            }
        }

        public void ShowToast(string sToast, ToastType type)
        {
            // Marshalled to the UI thread, so callers on other threads, such as the refresh path,
            // can use it.
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    MsgBoxService.ShowToast(new ToastOption()
                    {
                        ToastType = type,
                        ToastText = sToast
                    });
                }
                catch (System.Exception ex)
                {
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.ShortPlay, ex.ToString());
                }
            });
        }
    }
}
