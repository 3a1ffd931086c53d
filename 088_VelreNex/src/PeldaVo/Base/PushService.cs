/*
 * Decodes server push packets in three nested layers and hands each layer's payload to handlers
 * registered by integer key. NetService delivers the raw bytes for signal 1036000 to
 * _onChatRoomNotice. That method decodes a CommChatRoomNotice, calls the server-push handler for
 * its iUri, then raises PluginPush with the whole notice. Init installs two built-in handlers that
 * open the inner layers: server type 1020 decodes an ObroNiaClientCommNotice and dispatches by
 * iType, and custom type 0 decodes an AudioRoomBaseNotice and dispatches by iUri.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using PeldaVo.Base.Protocal.Business;
using BelvaTra.Log;
using BelvaTra.Net;
using ZENTERIX;

namespace PeldaVo.Base
{
    /// <summary>
    /// Decodes raw server push packets and routes them by integer key through three tables.
    /// _serverPushDict is keyed by CommChatRoomNotice.iUri, _customPushDict by
    /// ObroNiaClientCommNotice.iType, and _baseCustomPushDict by AudioRoomBaseNotice.iUri.
    /// </summary>
    public sealed class PushService
    {
        /// <summary>
        /// Receives the still-encoded payload of one notice layer.
        /// </summary>
        public delegate void AudioRoomPushDelegate(List<byte> packetBytes);

        public static PushService Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Raised for every notice that decodes, whether or not a handler matched its iUri;
        /// PluginServer listens here.
        /// </summary>
        public EventHandler<CYLANIA.CommChatRoomNotice> PluginPush;
        private readonly ConcurrentDictionary<int, AudioRoomPushDelegate> _serverPushDict = new ConcurrentDictionary<int, AudioRoomPushDelegate>();
        private readonly ConcurrentDictionary<int, AudioRoomPushDelegate> _customPushDict = new ConcurrentDictionary<int, AudioRoomPushDelegate>();
        private readonly ConcurrentDictionary<int, AudioRoomPushDelegate> _baseCustomPushDict = new ConcurrentDictionary<int, AudioRoomPushDelegate>();

        /// <summary>
        /// Runs the registrations on a background thread and returns at once, so the handlers and
        /// the signal may not be in place yet when Init returns.
        /// </summary>
        public void Init()
        {
            new Thread(() =>
            {
                try
                {
                    // Example: a notice with iUri 1020 whose inner iType is 0 passes through both
                    // built-in handlers and ends at the base-notice handler registered for the
                    // innermost iUri.
                    RegisterServerPush(1020, (bytes) =>
                    {
                        try
                        {
                            var onOff = Wup.WupHelper.ByteToResp<ZENTERIX.ObroNiaClientCommNotice>(bytes.ToArray());
                            if (onOff == null)
                            {
                                return;
                            }

                            if (_customPushDict.TryGetValue(onOff.iType, out var fun))
                            {
                                fun(onOff.vData);
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    });

                    RegisterCustomPush(0, (bytes) =>
                    {
                        try
                        {
                            var baseNotice = Wup.WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes.ToArray());
                            if (baseNotice == null)
                            {
                                return;
                            }

                            if (_baseCustomPushDict.TryGetValue(baseNotice.iUri, out var fun))
                            {
                                fun(baseNotice.vData);
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    });

                    NetService.Instance.RegisterSignal(1036000, _onChatRoomNotice);
                }
                catch
                {
                    // ignored
                }
            }) {IsBackground = true}.Start();
        }

        /// <summary>
        /// Adding to a key that already has a handler combines the two into one multicast delegate,
        /// so both run in registration order. If one throws, the later ones do not run for that
        /// packet.
        /// </summary>
        public void RegisterServerPush(int type, AudioRoomPushDelegate act)
        {
            try
            {
                _serverPushDict.AddOrUpdate(type, act, (i, actions) => { return actions + act; });
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Combines handlers the same way as RegisterServerPush, for the ObroNiaClientCommNotice
        /// iType table.
        /// </summary>
        public void RegisterCustomPush(int type, AudioRoomPushDelegate act)
        {
            try
            {
                _customPushDict.AddOrUpdate(type, act, (i, actions) => { return actions + act; });
            }
            catch
            {
                // ignored
            }
        }

        public void RegisterBaseCustomPush(int type, AudioRoomPushDelegate act)
        {
            try
            {
                _baseCustomPushDict.AddOrUpdate(type, act, (i, actions) => { return actions + act; });
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The handler table runs before PluginPush, so a handler that throws also keeps the notice
        /// from reaching plugins.
        /// </summary>
        private void _onChatRoomNotice(List<byte> bytes)
        {
            try
            {
                LogUtils.Log("MainFrame", "push message recived");
                var jce = Wup.WupHelper.ByteToResp<CYLANIA.CommChatRoomNotice>(bytes.ToArray());
                if (jce == null)
                {
                    return;
                }

                if (_serverPushDict.TryGetValue(jce.iUri, out var fun))
                {
                    fun(jce.vData);
                }

                PluginPush?.Invoke(this, jce);
            }
            catch
            {
                // ignored
            }
        }

        private PushService()
        {
        }

        private static readonly Lazy<PushService> _instance =
            new Lazy<PushService>(() =>
            {
                return new PushService();
            });
    }
}
