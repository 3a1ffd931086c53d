/*
 * Keeps a table of check ids and their actions, and on each tick of a SystemTimerHelp runs every
 * stored action. The timer is created on the first add and restarted on each add. It is stopped
 * once the table is empty. Adds and removes are queued to the UI thread through
 * Helper.FastInvokeOnUIAsync, so IsChecking reads the table as it stands and does not see a change
 * that is still queued.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace BelvaTra.Tools {
    public class CheckTimeTask {
        private SystemTimerHelp _sysTimeHelp;
        private uint _uElapse = 1000;
        private Dictionary<long, Action> _checkAction = new Dictionary<long, Action>();
        private object _lock = new object();
        private int _useCount = 0;

        public CheckTimeTask(uint uElapse) {
            _uElapse = uElapse;
        }

        public void AddCheckTask(long checkId, Action action) {
            Helper.FastInvokeOnUIAsync(() => {
                try {
                    // A repeated id replaces the earlier action instead of throwing.
                    _checkAction[checkId] = action;
                    if (_sysTimeHelp == null) {
                        _sysTimeHelp = new SystemTimerHelp(OnCheckTime);
                    }
                    // Start stops a running timer first, so every add resets the tick countdown.
                    _sysTimeHelp.Start(_uElapse);
                } catch { }
            });
        }

        public bool IsChecking(long checkId) {
            return _checkAction.ContainsKey(checkId);
        }

        public void RemoveCheckTask(long checkId) {
            Helper.FastInvokeOnUIAsync(() => {
                try {
                    if (_checkAction.ContainsKey(checkId)) _checkAction.Remove(checkId);
                    if (_checkAction.Count == 0) _sysTimeHelp.Stop();
                } catch { }
            });
        }

        private void OnCheckTime(object obj) {
            foreach (var i in _checkAction) {
                // A null action stored for an id is skipped.
                i.Value?.Invoke();
            }
        }
    }
}
