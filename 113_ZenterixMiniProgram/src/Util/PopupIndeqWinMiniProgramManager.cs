/*
 * Keeps track of popup windows by a numeric id so that at most one window is held per id.
 * Inserting or removing an id closes the window already held for it through CloseWindow, while
 * resetting closes every tracked window and empties the map. Events are routed by extension uuid
 * rather than by id, reaching every tracked window whose current extension matches. All methods
 * catch and log exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using System.Windows;
using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Layout;

namespace Zenterix.MiniProgram.Util
{
    class PopupIndeqWinMiniProgramManager
    {
        Dictionary<long, PopupIndepWindow> _userCtrlDict = new Dictionary<long, PopupIndepWindow>();
        public PopupIndeqWinMiniProgramManager()
        {

        }

        public void InsetPopupIndepWindow(long id, PopupIndepWindow window)
        {
            try
            {
                // A window already held for this id is closed before the new one takes its place,
                // so re-inserting id 5 leaves only the new window open.
                if (_userCtrlDict.ContainsKey(id))
                {
                    _userCtrlDict[id]?.CloseWindow();
                    _userCtrlDict[id] = null;
                    _userCtrlDict.Remove(id);
                }

                _userCtrlDict.Add(id, window);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error($"InsetPopupIndepWindow! exception=>{ex}");
            }
        }

        public void RemovePopupIndepWindow(long id)
        {
            try
            {
                if (_userCtrlDict.ContainsKey(id))
                {
                    _userCtrlDict[id]?.CloseWindow();
                    _userCtrlDict[id] = null;
                    _userCtrlDict.Remove(id);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error($"RemovePopupIndepWindow! exception=>{ex}");
            }
        }

        public void ResetMiniPrograms()
        {
            try
            {
                foreach (var item in _userCtrlDict)
                {
                    // Each close has its own try, so one failing window does not keep the rest
                    // from being closed before the clear.
                    try
                    {
                        item.Value.Close();
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Error($"ResetMiniPrograms! exception=>{ex}");
                    }
                }

                _userCtrlDict.Clear();
            }
            catch (Exception ex)
            {
                Logging.Impl.Error($"ResetMiniPrograms! exception=>{ex}");
            }
        }

        public void SendEvent(string extUuid, Action<IApiInvoker> act)
        {
            try
            {
                // A single outer try means an exception from one window's action stops delivery to
                // the windows after it.
                foreach (var item in _userCtrlDict)
                {
                    if (item.Value.CurrentExtMain.extUuid == extUuid)
                    {
                        if (item.Value.ViewModel.ApiInvoker != null && act != null)
                        {
                            act(item.Value.ViewModel.ApiInvoker);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error($"Send Event Failed! exception=>{ex}");
            }
        }
    }
}
