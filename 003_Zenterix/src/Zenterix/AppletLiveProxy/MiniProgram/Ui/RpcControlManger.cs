/*
 * Keeps a registry of RpcControl instances keyed by a numeric id and places them in the host
 * layouts on the UI thread. Create and destroy requests send each control to one of two places. It
 * goes to an inner layout found by its inner guid, or else to a layer layout chosen by type and
 * layer. A removed control is parked in a free list, so a later create can reinitialise it instead
 * of constructing a new one. The MMF, layout and cursor calls only forward to a registered
 * control. The id dictionary and the free list are the shared state, and each is guarded by
 * locking on itself.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class RpcControlManger
    {
        /// <summary>
        /// Returns a control to the pool, where it stays until _getFreeRpcControl hands it out for
        /// reuse.
        /// </summary>
        private void _insertFreeRpcControl(RpcControl ctrl)
        {
            lock (_freeRpcControl)
            {
                _freeRpcControl.Add(ctrl);
            }
        }

        /// <summary>
        /// Hands out the oldest pooled control (index 0), or null when the pool is empty, in which
        /// case the caller must construct one.
        /// </summary>
        private RpcControl _getFreeRpcControl()
        {
            lock (_freeRpcControl)
            {
                if (_freeRpcControl.Count > 0)
                {
                    var ctrl = _freeRpcControl[0];
                    _freeRpcControl.RemoveAt(0);
                    return ctrl;
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces any control already registered under internalId. The old one is detached from
        /// whichever layout holds it and pooled. Then a pooled instance is reinitialised with the
        /// new arguments, or a fresh one is built, and the result is registered under the id. The
        /// caller still has to insert the returned control into a layout.
        /// </summary>
        private RpcControl _createRpcControl(string guid, long internalId, int level, bool isCefSharp = false, string innerGuid = "")
        {
            // An inner control lives in an inner layout found by its InnerGuid and any other
            // control lives in the layer layouts, so detaching must pick the matching side.
            var oldCtrl = GetRpcControl(internalId);
            if (oldCtrl != null)
            {
                if (oldCtrl.IsInnerCtrl())
                {
                    var oldInnerLayout = InnerLayerLayoutManger.Instance.GetInnerLayout(oldCtrl.InnerGuid);
                    if (oldInnerLayout != null)
                    {
                        oldInnerLayout.RemoveRpcControl(internalId);
                    }
                }
                else
                {
                    LayerLayoutManger.Instance.RemoveRpcControl(internalId);
                }
            }
            // Runs even when no old control exists, in which case it does nothing.
            _destoryRpcControl(internalId);
            var ctrl = _getFreeRpcControl();
            if (ctrl != null)
            {
                ctrl.Init(guid, internalId, level, isCefSharp, innerGuid);
            }
            else
            {
                ctrl = new RpcControl(guid, internalId, level, isCefSharp, innerGuid);
            }
            lock (_layoutContainerDict)
            {
                _layoutContainerDict[internalId] = ctrl;
            }
            return ctrl;
        }

        /// <summary>
        /// Moves the registered control to the pool and drops its id, and an unknown id is ignored.
        /// The control is not detached from its layout here, so callers detach it first.
        /// </summary>
        private void _destoryRpcControl(long internalId)
        {
            if (_layoutContainerDict.ContainsKey(internalId))
            {
                _insertFreeRpcControl(_layoutContainerDict[internalId]);
                lock (_layoutContainerDict)
                {
                    _layoutContainerDict.Remove(internalId);
                }
            }
        }

        public bool IsExistRpcControl(long internalId)
        {
            return _layoutContainerDict.ContainsKey(internalId);
        }

        /// <summary>
        /// Returns null for an unknown id, which every forwarding method below treats as a call to
        /// ignore.
        /// </summary>
        public RpcControl GetRpcControl(long internalId)
        {
            if (!_layoutContainerDict.ContainsKey(internalId))
            {
                return null;
            }
            return _layoutContainerDict[internalId];
        }

        /// <summary>
        /// Runs on the UI thread. A non-empty innerGuid sends the control into that inner layout,
        /// and otherwise the layer layout for iType and iLayer receives it. If the target layout is
        /// not found, the request is dropped and nothing is registered. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        public void CreateRpcControl(string guid, long id, VelreNex.Applet.CreateControlArgs args)
        {
            BelvaTra.UI.Helper.InvokeOnUI(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(args.innerGuid))
                    {
                        var innerLayoutControl = InnerLayerLayoutManger.Instance.GetInnerLayout(args.innerGuid);
                        if (innerLayoutControl == null)
                        {
                            return;
                        }
                        RpcControl rpcControl = _createRpcControl(guid, id, args.iLevel, args.isCefSharp, args.innerGuid);
                        innerLayoutControl.InsertRpcControl(rpcControl);
                    }
                    else
                    {
                        LayoutMangerControl layerContainer = LayerLayoutManger.Instance.GetLayerLayout(args.iType, args.iLayer);
                        if (layerContainer == null)
                        {
                            return;
                        }
                        RpcControl ctrl = _createRpcControl(guid, id, args.iLevel, args.isCefSharp, "");
                        layerContainer.InsertRpcControl(id, ctrl);
                        // Gives the new control the container's current size at once, truncated to
                        // whole pixels, so 800.6 by 600.2 becomes 800 by 600.
                        ctrl.OnLayoutChange(new System.Windows.Size((int)layerContainer.ActualWidth, (int)layerContainer.ActualHeight));
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("OnKeyDown_RpcControl exception : " + ex.Message);
                    LogHelper.LogError("Exception: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// Queued asynchronously on the UI thread. An inner control whose inner layout can no
        /// longer be found stays registered. Every other case, including an unknown id, goes
        /// through layer layout removal and then into the pool.
        /// </summary>
        public void DestoryRpcControl(string guid, long id, VelreNex.Applet.DestoryControlArgs args)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    RpcControl ctrl = GetRpcControl(id);
                    if (ctrl != null && ctrl.IsInnerCtrl())
                    {
                        var innerLayoutControl = InnerLayerLayoutManger.Instance.GetInnerLayout(ctrl.InnerGuid);
                        if (innerLayoutControl == null)
                        {
                            return;
                        }
                        innerLayoutControl.RemoveRpcControl(id);
                        _destoryRpcControl(id);
                    }
                    else
                    {
                        LayerLayoutManger.Instance.RemoveRpcControl(id);
                        _destoryRpcControl(id);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("OnKeyDown_RpcControl exception : " + ex.Message);
                    LogHelper.LogError("Exception: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// Detaches and pools every registered control from the UI thread.
        /// </summary>
        public void CleanRpcControl()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                // Iterates over a copy because _destoryRpcControl removes entries from the
                // dictionary during the loop.
                foreach (var item in new List<KeyValuePair<long, RpcControl>>(_layoutContainerDict))
                {
                    var ctrl = item.Value;
                    if (ctrl.IsInnerCtrl())
                    {
                        var innerLayoutControl = InnerLayerLayoutManger.Instance.GetInnerLayout(ctrl.InnerGuid);
                        if (innerLayoutControl == null)
                        {
                            // This return leaves the whole lambda, so entries after an inner
                            // control with a missing inner layout stay registered.
                            return;
                        }
                        innerLayoutControl.RemoveRpcControl(item.Key);
                        _destoryRpcControl(item.Key);
                    }
                    else
                    {
                        LayerLayoutManger.Instance.RemoveRpcControl(item.Key);
                        _destoryRpcControl(item.Key);
                    }
                }
            });
        }

        /// <summary>
        /// Looks up the control by id and forwards to it, and unknown ids are ignored, as in the
        /// three methods below.
        /// </summary>
        public void CreateMMF(string guid, long id, VelreNex.Applet.CreateMMFArgs args)
        {
            RpcControl ctrl = GetRpcControl(id);
            if (ctrl != null)
            {
                ctrl.CreateMMF(args);
            }
        }

        public void DestoryMMF(string guid, long id, VelreNex.Applet.DestoryMMFArgs args)
        {
            RpcControl ctrl = GetRpcControl(id);
            if (ctrl != null)
            {
                ctrl.DestroyMMF(args);
            }
        }

        public void SetLayout(string guid, long id, VelreNex.Applet.SetLayoutArgs args)
        {
            RpcControl ctrl = GetRpcControl(id);
            if (ctrl != null)
            {
                ctrl.SetLayout(args);
            }

        }

        public void CursorChanged(string guid, long id, VelreNex.Applet.CursorChangedArgs args)
        {
            RpcControl ctrl = GetRpcControl(id);
            if (ctrl != null)
            {
                ctrl.CursorChanged(args);
            }
        }

        /// <summary>
        /// Maps each id to its live control, and writes are made under this dictionary's own lock.
        /// </summary>
        private Dictionary<long, RpcControl> _layoutContainerDict = new Dictionary<long, RpcControl>();
        /// <summary>
        /// Holds detached controls awaiting reuse, and every access locks the list.
        /// </summary>
        private List<RpcControl> _freeRpcControl = new List<RpcControl>();
    };

}
