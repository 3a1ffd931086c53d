/*
 * Joins per-extension message-bus groups and turns pushed bytes into DEV.Message objects.
 * SetRegisterList adds two handlers to the caller's URI dispatch table, and both Jce-decode the
 * payload. The handler for URI 1040000 raises EventHandleDevMessageEventPush directly. The handler
 * for 1040002 first offers the message to the dev-sys handler manager and raises the event only
 * when no handler returns true. _registeredGroups records the groups that were joined, so
 * UnRegisterGroups can leave them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenterix.IPC.WebView.Jce;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler;
using ZENTERIX;
using MsgBus;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev
{
    internal class DevMessageCenter
    {
        public delegate void HandleDevMessageEventPushDelegate(DEV.Message message);

        public event HandleDevMessageEventPushDelegate EventHandleDevMessageEventPush;

        public void RegisterGroups(IList<ExtMain> extMainList)
        {
            lock (_registeredGroups)
            {
                // The room pid is read once, so every extension in this call gets a group suffixed
                // with the same pid.
                var pid = CenterInfo.Instance().lRoomPid;
                foreach (var item in extMainList)
                {
                    RegisterOneGroup(item, pid);
                }
            }
        }

        private void RegisterOneGroup(ExtMain extMain, long lPid)
        {
            // For extUuid "abc" and pid 42, this gives "hyext:abc" and "hyext:abc_42".
            var groupNames = new[]
            {
                $"hyext:{extMain.extUuid}",
                $"hyext:{extMain.extUuid}_{lPid}"
            };

            foreach (var groupName in groupNames)
            {
                // Names already joined are skipped, and a name whose registration threw is not
                // recorded, so a later RegisterGroups call tries it again.
                if (_registeredGroups.Contains(groupName) || !SetRegisterGroup(groupName, true))
                {
                    continue;
                }
                _registeredGroups.Add(groupName);
            }
        }

        private void OnHandleDevExtMessagePush(long lUri, List<byte> dataBytes)
        {
            try
            {
                // A decode failure, or an exception thrown by an event subscriber, is logged here
                // and not rethrown.
                var message = JceSerializer.FromBytes<DEV.Message>(dataBytes.ToArray());
                EventHandleDevMessageEventPush?.Invoke(message);
            }
            catch (Exception exp)
            {
                Impl.PostMessage(new TafLog($"Handle Dev Ext Message Push Failed! exception=>{exp}", true));
            }
        }

        private void OnHandleDevExtMessageSystem(long lUri, List<byte> dataBytes)
        {
            try
            {
                var message = JceSerializer.FromBytes<DEV.Message>(dataBytes.ToArray());
                // A true from the handler manager means the message was consumed. False, which
                // covers both no matching handler and a handler exception, forwards the message to
                // subscribers.
                if (!OnClientProcessDevMessage(message))
                {
                    EventHandleDevMessageEventPush?.Invoke(message);
                }
                return;
            }
            catch (Exception exp)
            {
                Impl.PostMessage(new TafLog($"Handle Dev Ext Message Push Failed! exception=>{exp}", true));
            }
        }

        private bool OnClientProcessDevMessage(DEV.Message message)
        {
            return _messageHandlerManager.HandleMessage(message);
        }

        public void UnRegisterGroups()
        {
            lock (_registeredGroups)
            {
                if (_registeredGroups.Count == 0)
                {
                    return;
                }
                foreach (var item in _registeredGroups)
                {
                    // The result is ignored, so the list is cleared even if some unregistrations
                    // threw.
                    SetRegisterGroup(item, false);
                }
                _registeredGroups.Clear();
            }
        }

        private bool SetRegisterGroup(string groupName, bool bRegister)
        {
            try
            {
                // Success means only that this call returned without throwing.
                MessageBus.NetImpl.Impl.WsRegGlobalGroup(groupName, bRegister);
                Impl.PostMessage(new TafLog($"{groupName}, bRegister={bRegister}", false));
                return true;
            }
            catch (Exception exp)
            {
                Impl.PostMessage(new TafLog($"Register Group Failed! groupName=>{groupName}, bRegister=>{bRegister}, exception=>{exp}", true));
                return false;
            }
        }

        public void SetRegisterList(Dictionary<long, Action<long, List<byte>>> dict)
        {
            // Dictionary.Add throws if either URI is already in the table, so call this once per
            // table.
            dict.Add(1040000, OnHandleDevExtMessagePush);
            dict.Add(1040002, OnHandleDevExtMessageSystem);
        }

        private readonly IList<string> _registeredGroups = new List<string>();
        private readonly DevSysMessageHandlerManager _messageHandlerManager = new DevSysMessageHandlerManager();
    }
}
