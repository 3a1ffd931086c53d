/*
 * Connects the mini program manager to room-change notifications. InitInstance subscribes a
 * handler for LC_NOTIFY_ROOM_CHANGED, initializes MiniProgramsManager.TheManager, and then resets
 * the mini programs as if a room had been entered. Later notifications pass their bEnter flag to
 * the same reset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram
{
    public class MiniProgramImpl
    {
        /// <summary>
        /// Each read builds a new MiniProgramImpl. The class has no fields, so all state lives in
        /// MiniProgramsManager.TheManager.
        /// </summary>
        public static MiniProgramImpl TheInstance => new MiniProgramImpl();

        public void InitInstance()
        {
            InitializeActions();
            MiniProgramsManager.TheManager.Initialize();
            OnRoomChanged(true);
        }

        private void InitializeActions()
        {
            global::MsgBus.CenterInfo.Instance().Register(global::MsgBus.LocalCenterDefine.LC_NOTIFY_ROOM_CHANGED, (param) =>
            {
                // Parameters of any other type are ignored, and no reset happens for them.
                if (param is global::MsgBus.LocalCenter.NotifyRoomChanged notifyRoomChanged)
                {
                    OnRoomChanged(notifyRoomChanged.bEnter);
                }
            });

        }

        private void OnRoomChanged(bool bEnterRoom)
        {
            MiniProgramsManager.TheManager.ResetMiniPrograms(bEnterRoom);
        }

        public void SetRegisterList(Dictionary<long, Action<long, List<byte>>> dict)
        {
            MiniProgramsManager.TheManager.SetRegisterList(dict);
        }

    }
}
