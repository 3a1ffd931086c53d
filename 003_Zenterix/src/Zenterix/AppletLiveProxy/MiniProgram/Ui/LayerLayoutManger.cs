/*
 * Keeps, for each layout type, a list of LayoutMangerControl layers ordered by level, shared
 * through one lazily created instance. CreateLayerLayout returns the layer whose level matches
 * exactly, or makes one and re-sorts the list highest level first. BindLayerLayout gets a layer
 * through CreateLayerLayout and adds it to a Grid at the grid's current size. GetLayerLayout picks
 * the first layer whose level is at or below the requested one. The class also passes RpcControl
 * removal to every layer, raises a watch-mode callback only when the mode differs, and holds a
 * reference to a video tools window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VelreNex.Applet;
using BelvaTra.UI;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    internal class LayerLayoutManger
    {
        public static LayerLayoutManger Instance => lazyInstance.Value;

        public LayerLayoutManger()
        {
        }

        /// <summary>
        /// Invoked on the UI thread with the new mode, and only when that mode differs from
        /// iCurWatchMode.
        /// </summary>
        public Action<int> ActWatchModeChange;
        public Action<int> RefreshWindowPostion;

        public int iCurWatchMode = 0;
        public bool bInit = false;

        /// <summary>
        /// Seeds types 1 and 2 with empty lists, once. CreateLayerLayout calls it but
        /// GetLayerLayout does not, so a lookup made before any creation finds no types.
        /// </summary>
        public void Init()
        {
            if (bInit)
            {
                return;
            }

            _layoutMangerDict.Add(1, new List<LayoutMangerControl>());
            _layoutMangerDict.Add(2, new List<LayoutMangerControl>());
            bInit = true;
        }

        public LayoutMangerControl CreateLayerLayout(int iLayoutType, int iLayoutLayer)
        {
            try
            {
                Init();
                // An unknown type gets a new list. For a known type, an existing layer of the same
                // level is returned, so this method never adds a second layer of one level.
                if (!_layoutMangerDict.ContainsKey(iLayoutType))
                {
                    _layoutMangerDict.Add(iLayoutType, new List<LayoutMangerControl>());
                }
                else
                {
                    foreach (var layoutManger in _layoutMangerDict[iLayoutType])
                    {
                        if (iLayoutLayer == layoutManger.GetLayoutLevel())
                        {
                            return layoutManger;
                        }
                    }
                }

                LayoutMangerControl layoutMangerControl = new LayoutMangerControl(iLayoutLayer, iLayoutType);

                _layoutMangerDict[iLayoutType].Add(layoutMangerControl);
                // The comparer returns 1 when x has the lower level, so the list runs from highest
                // to lowest. For example, levels 1, 9999 and 5 end up as 9999, 5, 1.
                _layoutMangerDict[iLayoutType].Sort((x, y) => x.GetLayoutLevel() < y.GetLayoutLevel() ? 1 : -1);
                return layoutMangerControl;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"CreateLayerLayout Failed! iLayoutType=>{iLayoutType}, iLayoutLayer=>{iLayoutLayer}, exception=>{e}");
            }

            return null;
        }

        /// <summary>
        /// Returns true whenever targetPar is not null, even when creating or adding the layer
        /// failed and was only logged.
        /// </summary>
        public bool BindLayerLayout(int iLayoutType, int iLayoutLayer, Grid targetPar)
        {
            if (targetPar == null)
                return false;

            try
            {
                var layoutMangerControl = CreateLayerLayout(iLayoutType, iLayoutLayer);

                ((FrameworkElement) layoutMangerControl).SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                ((FrameworkElement) layoutMangerControl).SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top);
                ((FrameworkElement) layoutMangerControl).Margin = new Thickness(0, 0, 0, 0);
                targetPar.Children.Add(layoutMangerControl);
                // The size comes from the grid's ActualWidth and ActualHeight at the time of the
                // call, which are 0 if the grid has not been laid out yet.
                layoutMangerControl.Width = targetPar.ActualWidth;
                layoutMangerControl.Height = targetPar.ActualHeight;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"BindLayerLayout Notify Failed! iLayoutType=>{iLayoutType}, iLayoutLayer=>{iLayoutLayer}, exception=>{e}");
            }

            return true;
        }

        public LayoutMangerControl GetLayerLayout(int iLayoutType, int iLayoutLayer)
        {
            try
            {
                if (!_layoutMangerDict.ContainsKey(iLayoutType))
                {
                    return null;
                }

                var layoutMangers = _layoutMangerDict[iLayoutType];

                if (layoutMangers.Count == 0)
                {
                    return null;
                }

                // Because the list is sorted highest first, this returns the highest layer not
                // above iLayoutLayer. With levels 9999, 5 and 1, a request for 7 gets 5, and a
                // request for 0 falls through to the last, lowest layer.
                foreach (var layoutManger in layoutMangers)
                {
                    if (iLayoutLayer >= layoutManger.GetLayoutLevel())
                    {
                        return layoutManger;
                    }
                }

                return layoutMangers[layoutMangers.Count - 1];
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GetLayoutMangerCtrl Notify Failed! iLayoutType=>{iLayoutType}, iLayoutLayer=>{iLayoutLayer}, exception=>{e}");
            }

            return null;
        }


        private Dictionary<int, List<LayoutMangerControl>> _layoutMangerDict = new Dictionary<int, List<LayoutMangerControl>>();

        private nint _VideoToolsHandel = new nint();

        /// <summary>
        /// Runs on the UI thread and asks every layer of every type; layers that do not hold the id
        /// ignore it. It is done before returning, so a control re-created under the same id is
        /// not removed afterwards.
        /// </summary>
        public void RemoveRpcControl(long id)
        {
            // The removal runs synchronously on the UI thread and visits every layer of every
            // type. Layers that do not hold the id ignore it.
            Helper.InvokeOnUI(() =>
            {
                foreach (var value in _layoutMangerDict.Values)
                {
                    foreach (var layoutManger in value)
                    {
                        layoutManger.RemoveRpcControl(id);
                    }
                }
            });
        }


        public void OnWatchModeChange(int newMode)
        {
            // The comparison and the assignment both run inside the posted UI callback, so queued
            // changes are checked in order against the latest mode.
            Helper.InvokeOnUIAsync(() =>
            {
                if (iCurWatchMode != newMode)
                {
                    iCurWatchMode = newMode;
                    ActWatchModeChange?.Invoke(iCurWatchMode);
                }
            });
        }

        public Window VideoToolsWindow => _videoToolWindow;

        private Window _videoToolWindow;

        /// <summary>
        /// Stored as given. VideoToolsWindow returns it and is null until this is called.
        /// </summary>
        public void SetVideoToolWindow(Window videoToolWindow)
        {
            _videoToolWindow = videoToolWindow;
        }

        private static readonly Lazy<LayerLayoutManger> lazyInstance = new Lazy<LayerLayoutManger>();
    }
}
