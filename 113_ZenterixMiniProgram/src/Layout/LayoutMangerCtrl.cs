/*
 * Hosts mini-program controls in one panel, keyed by each control's internal id, and places them
 * by fractions of the panel's current size. InsertCtrl adds a control collapsed at a z-index,
 * SetLayout then positions, sizes, fades and shows it, and RemoveCtrl stops it and drops it
 * together with any size listener. Scripts register through ListenLayoutChange and get the panel
 * size as JSON once at registration and again after resizing settles. Each SizeChanged restarts a
 * one-shot timer whose handler posts to the UI thread and calls every registered callback. A
 * listener can only be added for an id that has already been inserted.
 */
using Zenterix.MiniProgram.Api.Model;
using Zenterix.MiniProgram.Util;
using BelvaTra.Log;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// LayoutMangerCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class LayoutMangerCtrl : UserControl
    {
        private int _LayoutLevel;
        /// <summary>
        /// Hosted controls keyed by GetInternalID(); InsertCtrl refuses a second control with the
        /// same id.
        /// </summary>
        private Dictionary<long, MiniProgramHostCtrl> _layoutContainerDict = new Dictionary<long, MiniProgramHostCtrl>();
        /// <summary>
        /// Size listeners, at most one per id; registering again for an id replaces the earlier
        /// entry.
        /// </summary>
        private Dictionary<long, LayoutChangeCallbackInfo> _listenSizeChangeDict = new Dictionary<long, LayoutChangeCallbackInfo>();
        /// <summary>
        /// Debounce timer of 1000 ms, made one-shot in the constructor, so a burst of resizes
        /// yields one notification a second after the last.
        /// </summary>
        private System.Timers.Timer _layoutChangeTimer = new System.Timers.Timer(1000);
        public LayoutMangerCtrl(int layoutLevel = 0)
        {
            this.InitializeComponent();
            _LayoutLevel = layoutLevel;
            _layoutChangeTimer.AutoReset = false;
            _layoutChangeTimer.Elapsed += OnLayoutChangeTimer;
        }
        public int GetLayoutLevel()
        {
            return _LayoutLevel;
        }

        /// <summary>
        /// Runs on a thread-pool thread, so reading the size and calling scripts are posted to the
        /// UI thread. Entries with no ApiProperty or an empty function name are skipped. Every
        /// other entry gets the same JSON of ActualWidth and ActualHeight truncated to int: 1280.6
        /// x 720 becomes 1280 and 720. An exception is logged and ends the loop for the remaining
        /// entries.
        /// </summary>
        public void OnLayoutChangeTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        foreach (KeyValuePair<long, LayoutChangeCallbackInfo> item in _listenSizeChangeDict)
                        {
                            if (item.Value.CallbackApiProperty != null && item.Value.CallbackFunctionName.Length > 0)
                            {
                                string args = JsonConvert.SerializeObject(new LayoutChangeInfo
                                {
                                    screenWidth = (int)this.ActualWidth,
                                    screenHeight = (int)this.ActualHeight

                                }, Newtonsoft.Json.Formatting.None, MiniProgramJson.Settings);
                                item.Value.CallbackApiProperty.JsInvoker.InvokeScript(item.Value.CallbackFunctionName, new object[] { args });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(ex.ToString());
                    }
                });

            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Stopping and starting again resets the interval, so resizes at 0 ms and 600 ms fire the
        /// timer at 1600 ms rather than at 1000 ms.
        /// </summary>
        private void LayoutSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (_layoutChangeTimer.Enabled)
                {
                    _layoutChangeTimer.Stop();
                }
                _layoutChangeTimer.Start();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Makes cbName, called through apiInfo's script invoker, the size listener for id. Returns
        /// false when id was never inserted or when registering throws. Otherwise returns true
        /// before the first notification runs, because that call is only posted to the UI thread.
        /// </summary>
        internal bool ListenLayoutChange(long id, ApiProperty apiInfo, string cbName)
        {
            try
            {
                if (!_layoutContainerDict.ContainsKey(id))
                {
                    return false;
                }

                LayoutChangeCallbackInfo info = new LayoutChangeCallbackInfo
                {
                    CallbackApiProperty = apiInfo,
                    CallbackFunctionName = cbName
                };
                _listenSizeChangeDict[id] = info;

                // Sends the current size right away so the script need not wait for a resize; this
                // first call passes the same JSON string as later calls.
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        Zenterix.MiniProgram.Api.Model.LayoutChangeInfo changeInfo = new LayoutChangeInfo();
                        changeInfo.screenWidth = (int)this.ActualWidth;
                        changeInfo.screenHeight = (int)this.ActualHeight;

                        // Checks again because UnListenLayoutChange or RemoveCtrl may have removed
                        // the entry between posting and running.
                        if (_listenSizeChangeDict.ContainsKey(id))
                        {
                            _listenSizeChangeDict[id].CallbackApiProperty?.JsInvoker?.InvokeScript(_listenSizeChangeDict[id].CallbackFunctionName, new object[] { JsonConvert.SerializeObject(changeInfo, Newtonsoft.Json.Formatting.None, MiniProgramJson.Settings) });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(ex.ToString());
                    }
                });

                return true;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
            return false;
        }

        internal void UnListenLayoutChange(long id)
        {
            try
            {
                if (_listenSizeChangeDict.ContainsKey(id))
                {
                    _listenSizeChangeDict.Remove(id);

                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Multiplies x, y, width and height by ActualWidth or ActualHeight and truncates the
        /// results. On a 1000 x 500 panel, x=0.25, y=0.1, width=0.5 and height=0.8 give a margin of
        /// 250,50 and a size of 500 x 400. Returns false for an unknown id, and true as soon as the
        /// UI update is posted.
        /// </summary>
        internal bool SetLayout(long id, Zenterix.MiniProgram.Api.ClientApi.Parameters.SetLayoutParam layoutParam)
        {
            try
            {
                if (!_layoutContainerDict.ContainsKey(id))
                {
                    BelvaTra.Log.Logging.Impl.Error(string.Format($"cant't fint miniProgram id=>{id}"));
                    return false;
                }
                int left = (int)(this.ActualWidth * layoutParam.x);
                int top = (int)(this.ActualHeight * layoutParam.y);
                int width = (int)(this.ActualWidth * layoutParam.width);
                int height = (int)(this.ActualHeight * layoutParam.height);

                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        MiniProgramHostCtrl ctrl = _layoutContainerDict[id];
                        // Left and top alignment make the margin an absolute offset from the
                        // panel's top-left corner.
                        ctrl.SetValue(MiniProgramHostCtrl.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                        ctrl.SetValue(MiniProgramHostCtrl.VerticalAlignmentProperty, VerticalAlignment.Top);
                        ctrl.Margin = new Thickness(left, top, 0, 0);
                        ctrl.Width = width;
                        ctrl.Height = height;
                        ctrl.Opacity = layoutParam.alpha;
                        ctrl.SetVisable(layoutParam.visible);
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Error(string.Format("exception {0}", ex));
                    }
                });

                return true;

            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// A null control, or one whose id is already present, is logged and ignored, so the id
        /// must be set before insertion. The control stays collapsed until SetLayout shows it.
        /// </summary>
        public void InsertCtrl(MiniProgramHostCtrl viewCtrl, int zIndex = 0)
        {
            try
            {
                if (viewCtrl == null)
                {
                    BelvaTra.Log.Logging.Impl.Error("ctrl is null");
                    return;
                }
                if (_layoutContainerDict.ContainsKey(viewCtrl.GetInternalID()))
                {
                    BelvaTra.Log.Logging.Impl.Error(string.Format($"insert Same Ctrl InternalId=>{viewCtrl.GetInternalID()}"));
                    return;
                }
                _layoutContainerDict.Add(viewCtrl.GetInternalID(), viewCtrl);
                Layout.Children.Add(viewCtrl);
                viewCtrl.SetValue(Grid.ZIndexProperty, zIndex);
                viewCtrl.SetVisable(false);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Stops the control before taking it out of the panel and out of both dictionaries; an
        /// unknown id does nothing.
        /// </summary>
        public void RemoveCtrl(long id)
        {
            try
            {
                if (_layoutContainerDict.ContainsKey(id))
                {
                    _layoutContainerDict[id].DoStop();
                    this.Layout.Children.Remove(_layoutContainerDict[id]);
                    _layoutContainerDict.Remove(id);
                }

                if (_listenSizeChangeDict.ContainsKey(id))
                {
                    _listenSizeChangeDict.Remove(id);
                }

            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
        }
    }
}
