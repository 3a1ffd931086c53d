/*
 * Lazily created singleton that wraps one CheckTimeTask with a 2500 ms interval. It hands out
 * check ids by incrementing a counter, and it passes add, remove and query calls on to that task.
 * Adds and removes are first queued to the UI thread here, then queued a second time inside
 * CheckTimeTask.
 */
using System;

namespace BelvaTra.Tools {
    public class WindowSinkCheckHelp {
        private static readonly Lazy<WindowSinkCheckHelp> lazy = new Lazy<WindowSinkCheckHelp>(() => new WindowSinkCheckHelp(2500));
        public static WindowSinkCheckHelp Instance => lazy.Value;
        private WindowSinkCheckHelp(uint checkElapse = 2500) {
            _checkTimeTask = new CheckTimeTask(checkElapse);
        }

        private CheckTimeTask _checkTimeTask;
        private volatile int _checkId;

        public int GenerateCheckId() {
            // The counter starts at 0, so the first id is 1.
            return ++_checkId;
        }

        public void AddCheckTask(long checkId, Action action) {
            UI.Helper.FastInvokeOnUIAsync(() => {
                try {
                    // This call queues the work again, so the action is registered only after a
                    // second UI dispatch.
                    _checkTimeTask.AddCheckTask(checkId, action);
                } catch { }
            });
        }

        public bool IsChecking(long checkId) {
            return _checkTimeTask.IsChecking(checkId);
        }

        public void RemoveCheckTask(long checkId) {
            UI.Helper.FastInvokeOnUIAsync(() => {
                try {
                    _checkTimeTask.RemoveCheckTask(checkId);
                } catch { }
            });
        }
    }
}
