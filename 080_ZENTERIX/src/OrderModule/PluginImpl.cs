/*
 * Plugin entry point through which the host creates and feeds the order module's views.
 * CreateElement picks a view from marker keys in the cfg dictionary, adds it to a parent
 * collection when one is given, and returns it. SetBusData delivers later updates to those views,
 * again selected by dictionary keys: card refresh data, impression reports, or, when none of these
 * keys is present, a request to initialize the order view-models. Both methods log exceptions
 * instead of passing them to the host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Color = System.Windows.Media.Color;
using Zenterix.OrderModule.Recommend;
using Zenterix.OrderModule.Recommend.ViewModel;
using Zenterix.OrderModule.ShortPlay.ViewModel;
using Zenterix.OrderModule.ShortPlay;

namespace Zenterix.OrderModule
{
    class PluginImpl : BelvaTra.Plugin.Interface.IModulePlugin
    {
        /// <summary>
        /// Points at the most recently constructed instance; each constructor call overwrites it.
        /// </summary>
        public static PluginImpl Instance = null;
        public PluginImpl()
        {
            Instance = this;
            BelvaTra.Log.LogUtils.Log("OrderModule", "load OrderModule", enumLogLevel: BelvaTra.Log.ELogLevel.Log);
        }

        /// <summary>
        /// Only the presence of a key matters, checked in the order GuruListView,
        /// RecommendCardView, ShortPlayCardView; a null cfg or no matching key returns null.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            try
            {
                if (cfg == null)
                    return null;

                if (cfg.ContainsKey("GuruListView"))
                {
                    // This is the shared cached view, so every GuruListView request returns, and
                    // may add, the same element.
                    var item = Zenterix.OrderModule.OrderImpl.CreateGuruListView();
                    if (parent != null)
                    {
                        parent.Add(item);
                    }
                    return item;
                }
                else if (cfg.ContainsKey("RecommendCardView"))
                {
                    var item = new RecommendCardView();
                    // Cards start without data; SetBusData supplies it later through
                    // RefreshCardView.
                    item.Init(null);

                    if (parent != null)
                    {
                        parent.Add(item);
                    }
                    return item;
                }
                else if (cfg.ContainsKey("ShortPlayCardView"))
                {
                    var item = new ShortPlayCardView();
                    item.Init(null);
                    if (cfg.ContainsKey("callback"))
                    {
                        // The callback is stored on the shared ShortPlayCardVm.Instance, not on
                        // this card. A value that is not an Action<byte[]> throws here, which is
                        // logged, and the method returns null without adding the card.
                        ShortPlayCardVm.Instance.SetClickCallBack((Action<byte[]>)cfg["callback"]);
                    }

                    if (parent != null)
                    {
                        parent.Add(item);
                    }
                    return item;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.OrderModule";
        }

        /// <summary>
        /// cfg is read and also written: a short-play impression stores its result back into it.
        /// Keys are tried in the order RefreshCardView, ImpressionRecommendCard,
        /// ImpressionShortPlayCard. A null cfg throws at the first lookup and is only logged.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey("RefreshCardView"))
                {
                    // A refresh payload that is not a JceStruct is ignored without logging; for a
                    // valid one, RecommendCardView is checked before ShortPlayCardView.
                    var tableItem = (cfg["RefreshCardView"] as Wup.Jce.JceStruct);
                    if (tableItem != null)
                    {
                        if (cfg.ContainsKey("RecommendCardView"))
                        {
                            var element = cfg["RecommendCardView"] as FrameworkElement;
                            if (element != null)
                            {
                                var view = element as RecommendCardView;
                                if (view != null)
                                {
                                    // The view data is built on the calling thread; only view.Init
                                    // is posted to the UI thread.
                                    var data = RecommendCardVm.Instance.GetMasterRecommendCardViewData(tableItem);
                                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                                    {
                                        // This lambda runs later, outside the outer try, so it
                                        // needs its own catch to log Init failures.
                                        try
                                        {
                                            view.Init(data);
                                        }
                                        catch (Exception e)
                                        {
                                            LogHelper.LogError(e.Message);
                                        }
                                    });
                                }
                            }
                        }
                        else if (cfg.ContainsKey("ShortPlayCardView"))
                        {
                            var element = cfg["ShortPlayCardView"] as FrameworkElement;
                            if (element != null)
                            {
                                var view = element as ShortPlayCardView;
                                if (view != null)
                                {
                                    var data = ShortPlayCardVm.Instance.GetMasterShortPlayCardViewData(tableItem);
                                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                                    {
                                        try
                                        {
                                            view.Init(data);
                                        }
                                        catch (Exception e)
                                        {
                                            LogHelper.LogError(e.Message);
                                        }
                                    });
                                }
                            }
                        }

                    }
                }
                else if (cfg.ContainsKey("ImpressionRecommendCard"))
                {
                    // A missing or wrongly typed value becomes null and is passed to the view as
                    // is.
                    var imp = (cfg["ImpressionRecommendCard"] as Dictionary<string, double>);
                    if (cfg.ContainsKey("RecommendCardView"))
                    {
                        var element = cfg["RecommendCardView"] as FrameworkElement;
                        if (element != null)
                        {
                            var view = element as RecommendCardView;
                            if (view != null)
                            {
                                try
                                {
                                    // Runs synchronously on the calling thread, unlike the refresh
                                    // path.
                                    view.ImpressionRecommendCard(imp);
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.Message);
                                }
                            }
                        }
                    }
                }
                else if (cfg.ContainsKey("ImpressionShortPlayCard"))
                {
                    var imp = (cfg["ImpressionShortPlayCard"] as Dictionary<string, double>);
                    if (cfg.ContainsKey("ShortPlayCardView"))
                    {
                        var element = (cfg["ShortPlayCardView"] as FrameworkElement);
                        if (element != null)
                        {
                            var view = element as ShortPlayCardView;
                            if (view != null)
                            {
                                try
                                {
                                    // The card's result goes back to the host through the same
                                    // dictionary; if the call throws, the key is not written.
                                    cfg["bImpressionShortPlayFinish"] = view.ImpressionShortPlayCard(imp);
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.Message);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other payload counts as a request to initialize the order view-models,
                    // which InitGurnOrderVm performs at most once.
                    OrderImpl.InitGurnOrderVm();
                }
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
