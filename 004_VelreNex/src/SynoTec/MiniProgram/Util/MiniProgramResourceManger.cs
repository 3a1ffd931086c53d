/*
 * Holds a single lazily created instance that hands out increasing view ids and keeps two pools of
 * reusable host controls, one of MiniProgramHostRpcCtrl and one of MiniProgramHostCtrl. Controls
 * are added to the end of a pool and taken from the front, so the oldest freed control is reused
 * first.
 */
using SynoTec.MiniProgram.Layout;
using System;
using System.Collections.Generic;

namespace SynoTec.MiniProgram.Util
{
    class MiniProgramResourceManger
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, even when several threads
        /// read Instance at the same time.
        /// </summary>
        private static readonly Lazy<MiniProgramResourceManger> lazy = new Lazy<MiniProgramResourceManger>(() =>
        {
            return new MiniProgramResourceManger();
        });

        public static MiniProgramResourceManger Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        private List<MiniProgramHostRpcCtrl> _freePool = new List<MiniProgramHostRpcCtrl>();
        private List<MiniProgramHostCtrl> _freeHihgPool = new List<MiniProgramHostCtrl>();

        private long _viewId;

        /// <summary>
        /// Pre-increment makes the first id 1 and each later id one higher than the last.
        /// </summary>
        public long GetNewViewId()
        {
            return ++_viewId;
        }

        #region pc lower

        /// <summary>
        /// No duplicate check is made, so a control inserted twice would be handed out twice.
        /// </summary>
        public void InsertFreeRpcCtrl(MiniProgramHostRpcCtrl rpcCtrl)
        {
            _freePool.Add(rpcCtrl);
        }

        public int GetFreePoolCount()
        {
            return _freePool.Count;
        }

        /// <summary>
        /// Returns null when the pool is empty, which tells the caller to construct a new control.
        /// </summary>
        public MiniProgramHostRpcCtrl GetFreeView()
        {
            if (_freePool.Count == 0)
                return null;

            MiniProgramHostRpcCtrl cachedCtrl = _freePool[0];
            _freePool.RemoveAt(0);
            return cachedCtrl;
        }

        #endregion

        #region pc higher

        public void InsertFreeCtrlHigh(MiniProgramHostCtrl highCtrl)
        {
            _freeHihgPool.Add(highCtrl);
        }

        public int GetFreePoolCountHigh()
        {
            return _freeHihgPool.Count;
        }

        public MiniProgramHostCtrl GetFreeViewHigh()
        {
            if (_freeHihgPool.Count == 0)
                return null;

            MiniProgramHostCtrl cachedCtrl = _freeHihgPool[0];
            _freeHihgPool.RemoveAt(0);
            return cachedCtrl;
        }

        #endregion
    }
}
