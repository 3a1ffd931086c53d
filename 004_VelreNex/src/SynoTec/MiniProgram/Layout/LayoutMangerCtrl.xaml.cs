/*
 * Hosts mini-program host controls inside the Layout panel, positions each one as a fraction of
 * this control's own size, and tells registered script callbacks the panel size once resizing
 * settles. Hosts are kept in _layoutContainerDict by their internal ID, so InsertCtrl must run
 * before SetLayout, NoticeShow or ListenLayoutChange will accept that ID. Size listeners live in
 * _listenSizeChangeDict. Each size change restarts a one-shot 1000 ms timer, and when it fires
 * every listener gets the current width and height as JSON. Changes to visuals are queued to the
 * UI thread with Helper.InvokeOnUIAsync, and exceptions are logged rather than rethrown.
 */
using SynoTec.MiniProgram.Api.ClientApi.Parameters;
using SynoTec.MiniProgram.Api.Model;
using BelvaTra.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using SynoTec.MsgBus;
using SynoTec.MiniProgram.Util;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// 排版控制类
    /// </summary>
    public partial class LayoutMangerCtrl : UserControl
    {

        /// <summary>
        /// 创建排版容器
        /// </summary>
        /// <param name="layoutLevel">排版容器层级,最上层为最大值</param>
        public LayoutMangerCtrl(int layoutLevel = 0, int layoutType = 1)
        {
            InitializeComponent();
            _LayoutLevel           = layoutLevel;
            // With AutoReset off, Elapsed fires once per Start, which is what lets
            // LayoutSizeChanged use the timer as a debounce.
            _layoutChangeTimer.AutoReset = false;
            _LayoutType            = layoutType;
            _layoutChangeTimer.Elapsed += OnLayoutChangeTimer;
            // When the global sync-colour flag is set, Frame gets a 3-pixel semi-transparent red
            // border that shows this container's bounds.
            if (CenterInfo.Instance.bShowSyncWindowColor)
            {
                Frame.BorderThickness = new Thickness(3);
                Frame.BorderBrush     = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#80ff0000"));
            }
        }


        /// <summary>
        /// 获取容器层级
        /// </summary>
        /// <returns></returns>
        public int GetLayoutLevel()
        {
            return _LayoutLevel;
        }


        /// <summary>
        /// 触发DPI 变化事件
        /// </summary>
        /// <param name="oldDpi">old DPI</param>
        /// <param name="newDpi">new DPI</param>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            try
            {
                // Only a real change in pixels-per-dip goes on; a DPI event with the same scale
                // returns at once.
                if (oldDpi.PixelsPerDip == newDpi.PixelsPerDip)
                    return;
                // Width is raised by one and then put back, so it ends with the value it started
                // with; each assignment sets the property again, which makes layout run at the new
                // DPI.
                Width += 1;
                Width -= 1;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"{e}");
            }
        }
        /// <summary>
        /// 容器大小变化计时器
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">e</param>
        public void OnLayoutChangeTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // System.Timers.Timer raises Elapsed off the UI thread, so ActualWidth,
                // ActualHeight and the listener dictionary are read inside a UI-thread callback
                // instead.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        foreach (KeyValuePair<long, LayoutChangeCallbackInfo> x in _listenSizeChangeDict)
                        {

                            // Entries with no ApiProperty or an empty function name are skipped,
                            // and the remaining listeners each get the same size payload.
                            if (x.Value?.CallbackApiProperty != null && x.Value.CallbackFunctionName.Length > 0)
                            {
                                // The actual size is cut to whole units: for example, an
                                // ActualWidth of 1279.6 is sent as screenWidth 1279.
                                String Argument = JsonConvert.SerializeObject(new LayoutChangeInfo()
                                {
                                    screenWidth  = (int)ActualWidth,
                                    screenHeight = (int)ActualHeight
                                }, Formatting.None, MiniProgramJson.Settings);
                                LogHelper.LogInfo($"{x.Value.CallbackApiProperty.ExtMain.extName} :{x.Value.CallbackApiProperty.ExtMain.extUuid} ");
                                LogHelper.LogInfo($"{x.Value.CallbackFunctionName}:{Argument}");
                                x.Value.CallbackApiProperty.JsInvoker.InvokeScript(x.Value.CallbackFunctionName, Argument);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"{ex}");
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }

        /// <summary>
        /// 触发控件大小改变事件
        /// (变化归一化处理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayoutSizeChanged(object sender, SizeChangedEventArgs e)
        { 
            try
            {
                // Stopping a running timer first makes Start begin a fresh 1000 ms countdown, so a
                // burst of resizes produces a single notification one second after the last one.
                if (_layoutChangeTimer.Enabled)
                {
                    _layoutChangeTimer.Stop();
                }
                _layoutChangeTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }

        /// <summary>
        /// 监听布局变化
        /// </summary>
        /// <param name="id">小游戏id</param>
        /// <param name="apiInfo"></param>
        /// <param name="cbName">回调函数名</param>
        /// <returns></returns>
        internal bool ListenLayoutChange(long id,ApiProperty  apiInfo ,string cbName)
        {
            try
            {
                // Only a host already added by InsertCtrl can be listened to; an unknown ID
                // returns false without registering anything.
                if (!_layoutContainerDict.ContainsKey(id)) return false;
                LayoutChangeCallbackInfo cb = new LayoutChangeCallbackInfo()
                { 
                    CallbackApiProperty = apiInfo,
                    CallbackFunctionName =cbName
                };
                // True is returned as soon as this work is queued, so the result means "accepted",
                // not "callback delivered".
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // A second registration for the same ID replaces the earlier callback, so
                        // each host has at most one listener.
                        _listenSizeChangeDict[id] = cb;
                        LayoutChangeInfo ss = new LayoutChangeInfo();
                        ss.screenWidth = (int)this.ActualWidth;
                        ss.screenHeight = (int)this.ActualHeight;
                        if (_listenSizeChangeDict.ContainsKey(id))
                        {
                            // The new listener is called once right away with the current size, so
                            // it has a starting value before any resize happens; a null
                            // ApiProperty or JsInvoker skips the call.
                            _listenSizeChangeDict[id].CallbackApiProperty?.JsInvoker?.InvokeScript(_listenSizeChangeDict[id].CallbackFunctionName , JsonConvert.SerializeObject(ss, Formatting.None, MiniProgramJson.Settings));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"{ex}");
                    }
                });
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
            return false;
        }
        /// <summary>
        /// 取消监听布局变化
        /// </summary>
        /// <param name="id">小游戏id</param>
        internal void UnListenLayoutChange(long id)
        {
            try
            {
                // Removing an ID that has no listener does nothing.
                if(_listenSizeChangeDict.ContainsKey(id))
                 _listenSizeChangeDict.Remove(id);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }

        /// <summary>
        /// 设置小游戏的布局
        /// </summary>
        /// <param name="id">小游戏id</param>
        /// <param name="layoutParam">布局参数</param>
        /// <returns></returns>
        internal bool SetLayout(long id, SetLayoutParam layoutParam)
        {
            try
            {
                // The ID must belong to a host added by InsertCtrl; otherwise the call is logged
                // and returns false.
                if (!_layoutContainerDict.ContainsKey(id))
                {
                    LogHelper.LogError($"cant't fint miniProgram id=>{id}");
                    return false;
                }
               
                DoSetLayout(id,_layoutId,layoutParam);
                // True only means the layout was queued; an error while applying it on the UI
                // thread is logged and not reported here.
                return true;

            }
            catch (Exception e)
            {
                LogHelper.LogError($"{e}");
            }
            return false;
        }

        /// <summary>
        /// 排版处理
        /// </summary>
        /// <param name="id">容器id</param>
        /// <param name="curid">容器里控件res</param>
        /// <param name="layoutParam">layout参数</param>
        internal   void DoSetLayout(long id, int curid,SetLayoutParam layoutParam)
        {
            // Fractions in layoutParam are applied against this control's ActualWidth and
            // ActualHeight at the moment the queued work runs, not when SetLayout was called.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Set the host ctrl size & position
                    int x               = (int)(ActualWidth * layoutParam.x);
                    int y               = (int)(ActualHeight * layoutParam.y);
                    // Width and height are capped at a fraction of 1, but x and y are not: for
                    // example, with ActualWidth 1280, x 0.25 gives a left offset of 320 and width
                    // 1.5 gives 1280.
                    int width           = (int)(ActualWidth * Math.Min(layoutParam.width, 1));
                    int height          = (int)(ActualHeight * Math.Min(layoutParam.height, 1));
                    // If the host was removed after SetLayout checked for it, this lookup throws
                    // and the catch below logs it.
                    MiniProgramHostCtrl h   = _layoutContainerDict[id];
                    // Left/Top alignment makes the Margin act as an offset from the panel's
                    // top-left corner rather than from a centred position.
                    h.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
                    h.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);
                    h.Margin            = new Thickness(x, y, 0, 0);
                    h.Width             = width;
                    h.Height            = height;
                    h.Opacity           = layoutParam.alpha;
                    h.SetVisable(layoutParam.visible);
                    LogHelper.LogInfo(
                        $" miniProgram SetLayout Parent: ({ActualWidth}/{ActualHeight})");
                    LogHelper.LogInfo(
                        $" miniProgram SetLayout layoutParam: ({layoutParam.x}/{layoutParam.y}/{layoutParam.width}/{layoutParam.height})");
                    LogHelper.LogInfo(
                        $" miniProgram SetLayout end id=>{id}, Width=>{width},Height=>{height},alpha=>{layoutParam.alpha},visible=>{layoutParam.visible}");
                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"exception {ex}");
                }
            });
        }

        /// <summary>
        /// 设置提示
        /// </summary>
        /// <param name="id">小游戏id</param>
        /// <param name="conheight">conheight</param>
        /// <param name="showTick">showTick</param>
        /// <param name="OnCloseCallBack">OnCloseCallBack</param>
        /// <returns></returns>
        internal bool NoticeShow(long id ,int conheight, double showTick, Action<bool> OnCloseCallBack)
        {
            try
            {
                if (!_layoutContainerDict.ContainsKey(id))
                {
                    LogHelper.LogError($"cant't fint miniProgram id=>{id}");
                    return false;
                }
                // A notice always has a width of 275. Its height is at least 64 plus 20, and at
                // most 800: for example, 30 becomes 84, and 900 becomes 920, which is then capped
                // at 800.
                int width = 275;
                conheight = Math.Max(conheight, 64);
                conheight += 20;
                int height = Math.Min(conheight, 800);
                // The sizes are worked out before the work is queued, so the lambda captures the
                // final clamped values.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        MiniProgramHostCtrl h = _layoutContainerDict[id];
                        h.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
                        // The notice is pinned to the bottom-left corner with no margin, unlike
                        // SetLayout, which offsets the host from the top-left.
                        h.SetValue(VerticalAlignmentProperty, VerticalAlignment.Bottom);
                        h.Margin = new Thickness(0, 0, 0, 0);
                        h.Width = width;
                        h.Height = height;
                        // The display time and close callback go to the host's own notice logic,
                        // and the host is then made visible.
                        h.NoticeShow(true , showTick , OnCloseCallBack);
                        h.SetVisable(true);
                        LogHelper.LogInfo(
                            $" miniProgram NoticeShow id=>{id},Width=>{width},Height=>{height},visible=>{true}");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"exception {ex}");
                    }
                });
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"{e}");
            }

            return false;
            
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="viewCtrl"></param>
        /// <param name="zIndex"></param>
        public void InsertCtrl(MiniProgramHostCtrl viewCtrl, int zIndex = 0)
        {
            try
            {
                if (viewCtrl == null)
                {
                    LogHelper.LogError("ctrl is null");
                    return;
                }

                // Each internal ID can be inserted only once; a duplicate is logged and ignored,
                // so the host that is already there is kept.
                if (_layoutContainerDict.ContainsKey(viewCtrl.GetInternalID()))
                {
                    LogHelper.LogError($"insert Same Ctrl InternalId=>{viewCtrl.GetInternalID()}");
                    return;
                }
                _layoutContainerDict.Add(viewCtrl.GetInternalID(), viewCtrl);
                // Layout.Children is changed directly instead of through InvokeOnUIAsync, so this
                // method has to be called on the UI thread.
                Layout.Children.Add(viewCtrl);
                viewCtrl.SetValue(Panel.ZIndexProperty, zIndex);
                // A new host starts hidden at the given ZIndex until SetLayout or NoticeShow shows
                // it.
                viewCtrl.SetVisable(false);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="id"></param>
        public void RemoveCtrl(long id)
        {
            try
            {
                if (_layoutContainerDict.ContainsKey(id))
                {
                    // The host is stopped before it is taken out of the panel and the dictionary;
                    // an unknown ID skips this whole block.
                    _layoutContainerDict[id].DoStop();
                    Layout.Children.Remove(_layoutContainerDict[id]);
                    _layoutContainerDict.Remove(id);
                }

                // Its size listener is also dropped, so the resize timer no longer calls back into
                // a host that has been removed.
                if (_listenSizeChangeDict.ContainsKey(id))
                {
                    _listenSizeChangeDict.Remove(id);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }
        /// <summary>
        /// 检测
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CheckCtrl( long id)
        {
            return _layoutContainerDict.ContainsKey(id);
        }


        /// <summary>
        /// 排版容器层级
        /// </summary>
        private int _LayoutLevel;


        /// <summary>
        /// 排版类型
        /// </summary>
        private int _LayoutType = 1;


        /// <summary>
        /// Passed as curid to DoSetLayout by SetLayout.
        /// </summary>
        private int _layoutId;

        /// <summary>
        /// 记录内部对象ID到容器对象
        /// </summary>
        private Dictionary<long, MiniProgramHostCtrl> _layoutContainerDict = new Dictionary<long, MiniProgramHostCtrl>();
        /// <summary>
        /// 布局变化监听器
        /// </summary>
        private Dictionary<long, LayoutChangeCallbackInfo> _listenSizeChangeDict = new Dictionary<long, LayoutChangeCallbackInfo>();

        /// <summary>
        /// 布局变化计时器
        /// </summary>
        private  System.Timers.Timer   _layoutChangeTimer = new System.Timers.Timer(1000);



    }
}
