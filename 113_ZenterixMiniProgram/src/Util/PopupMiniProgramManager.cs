/*
 * Creates, tracks and recycles the host controls for popup mini programs. CreateAndRunView takes a
 * control from a free pool or builds a new one, gives it a fresh internal id, inserts it into the
 * layout manager for the requested container and level, records it by id and starts it.
 * StopAndFreeView and ResetMiniPrograms stop controls, detach them from their parent and return
 * them to the pool. SendEvent passes the API invoker of each running control for a given extension
 * to the caller's action.
 */
using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Ext;
using Zenterix.MiniProgram.Layout;
using BelvaTra.Log;
using System;
using System.Collections.Generic;

namespace Zenterix.MiniProgram.Util
{
    class PopupMiniProgramManager
    {
        /// <summary>
        /// Last issued id. It is incremented before use, so the first id is 1 and a recycled
        /// control never gets back its old id.
        /// </summary>
        private long _viewId;

        /// <summary>
        /// Running controls keyed by internal id; only these can be found through GetView.
        /// </summary>
        private readonly Dictionary<long, MiniProgramHostCtrl> _userCtrlDict = new Dictionary<long, MiniProgramHostCtrl>();

        /// <summary>
        /// Stopped controls waiting for reuse. They are taken from the front, so the oldest freed
        /// control is reused first.
        /// </summary>
        private readonly List<MiniProgramHostCtrl> _freePool = new List<MiniProgramHostCtrl>();

        public PopupMiniProgramManager()
        {
        }

        private long GetNewViewId()
        {
            ++_viewId;
            return _viewId;
        }

        public MiniProgramHostCtrl CreateAndRunView(ExtMainTypeInfo extMainType, int popupContainer, int popupLevel, int weight, string urlParam = "")
        {
            try
            {
                Logging.Impl.Info($@"CreateNewView Begin uuid:{extMainType.ExtMain.extUuid}, type:{extMainType.ExtType} ");

                var layoutMangerCtrl = MiniProgramImpl.TheInstance.GetLayoutMangerCtrl(popupContainer, popupLevel);
                // No layout manager for this container and level means no view is created and null
                // is returned.
                if (layoutMangerCtrl == null)
                {
                    Logging.Impl.Error("CreateNewView Failed! GetLayoutMangerCtrl == null");
                    return null;
                }

                var viewCtrl = GetFreeView();
                if (viewCtrl != null)
                {
                    // A reused control is reloaded with the new extension data and given a new id,
                    // so an old id held by a caller no longer finds it.
                    viewCtrl.ResetDate(extMainType, urlParam);
                    viewCtrl.SetInternalID(GetNewViewId());
                }
                else
                {
                    viewCtrl = new MiniProgramHostCtrl(extMainType, urlParam);
                    viewCtrl.SetInternalID(GetNewViewId());
                }

                viewCtrl.SetParentCtrl(layoutMangerCtrl);

                // Level outranks weight: level 2 with weight 5 gives 2005, which is above level 1
                // with weight 999 at 1999, as long as weights stay below 1000.
                int weightIndex = popupLevel * 1000 + weight;
                layoutMangerCtrl.InsertCtrl(viewCtrl, weightIndex);
                // Each call issues a new id, so this key is not already present.
                _userCtrlDict.Add(viewCtrl.GetInternalID(), viewCtrl);
                viewCtrl.DoStart();

                return viewCtrl;
            }
            catch (Exception e)
            {
                // Any failure above is logged here and null is returned.
                Logging.Impl.Error($@"CreateNewView Notify Failed! uuid=>{extMainType.ExtMain.extUuid}, popupContainer=>{popupContainer}, popupLevel=>{popupLevel}, exception=>{e}");
            }

            return null;
        }

        public MiniProgramHostCtrl GetView(long id)
        {
            if (_userCtrlDict.ContainsKey(id))
            {
                return _userCtrlDict[id];
            }

            return null;
        }

        public void StopAndFreeView(long id)
        {
            // An unknown id is ignored.
            if (_userCtrlDict.ContainsKey(id))
            {
                _userCtrlDict[id].DoStop();
                var parentCtrl = _userCtrlDict[id].GetParentCtrl();
                // The layout manager removes by the same internal id used as the dictionary key.
                parentCtrl?.RemoveCtrl(id);
                _freePool.Add(_userCtrlDict[id]);
                _userCtrlDict.Remove(id);
            }
        }

        private MiniProgramHostCtrl GetFreeView()
        {
            if (_freePool.Count == 0)
            {
                return null;
            }

            var viewCtrl = _freePool[0];
            _freePool.RemoveAt(0);

            return viewCtrl;
        }

        public void ResetMiniPrograms()
        {
            try
            {
                Logging.Impl.Info($@"ResetMiniPrograms! enten");
                // Applies the same stop, detach and pool steps as StopAndFreeView to each control.
                // The dictionary is cleared only after the loop, because removing entries while
                // enumerating it would throw.
                foreach (var pair in _userCtrlDict)
                {
                    pair.Value.DoStop();
                    var id = pair.Value.GetInternalID();
                    var parentCtrl = pair.Value.GetParentCtrl();
                    parentCtrl?.RemoveCtrl(id);
                    _freePool.Add(pair.Value);
                }

                _userCtrlDict.Clear();

                Logging.Impl.Info($@"ResetMiniPrograms! leave");
            }
            catch (Exception e)
            {
                Logging.Impl.Error($@"Send Event Failed! exception=>{e}");
            }
        }

        public void SendEvent(string extUuid, Action<IApiInvoker> act)
        {
            try
            {
                foreach (var pair in _userCtrlDict)
                {
                    // Matches by extension uuid, so several running controls of one extension each
                    // receive the action. A null action skips them all.
                    if (pair.Value.CurrentExtMain.extUuid == extUuid && act != null)
                    {
                        act(pair.Value.ViewModel.ApiInvoker);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error($@"Send Event Failed! exception=>{e}");
            }
        }
    }
}
