/*
 * Polls DirectInput for game controllers on a thread-pool loop and raises events for new pads, for
 * each poll and for disconnects. Each cycle rescans for untracked Gamepad or FirstPerson devices,
 * wraps and announces them, then polls every tracked pad 100 times about 10 ms apart before
 * scanning again. Stop only sets a flag; the loop sees it between polls, reports each remaining
 * pad as disconnected and clears the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SharpDX.DirectInput;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.Module.Game.Control
{
    class Manager
    {
        private DirectInput di { get; }
        private bool bquit { get; set; }
        private Dictionary<Guid, GamePad> GamePads { get; }
        internal event EventHandler<GamePadEventArgs> OnGamePadEvent;
        internal event EventHandler<GamePad> OnGamePadConnected;
        internal event EventHandler<GamePad> OnGamePadDisConnected;
        private static readonly Lazy<Manager> LazyImpl = new Lazy<Manager>(() => new Manager());
        /// <summary>
        /// Instance is assigned from LazyImpl.Value when the class is initialized, so the one
        /// Manager is built on first use of the class.
        /// </summary>
        public static Manager Instance = LazyImpl.Value;

        private Manager()
        {
            GamePads = new Dictionary<Guid, GamePad>();
            di = new DirectInput();
            bquit = false;
        }

        internal void Start()
        {
            bquit = false;
            Task.Run(_onJoyListening);
            LogHelper.LogInfo("Game Control Manager Start!");
        }

        private void _onJoyListening()
        {
            try
            {
                while (!bquit)
                {
                    try
                    {
                        // Devices already in GamePads are filtered out by instance GUID, so each
                        // controller is wrapped and announced once until it is removed.
                        var joys = new List<DeviceInstance>(di.GetDevices().Where(it => { return (!GamePads.TryGetValue(it.InstanceGuid, out _) && (it.Type == DeviceType.FirstPerson || it.Type == DeviceType.Gamepad)); }));

                        if (joys.Any())
                        {
                            foreach (var guid in joys)
                            {
                                LogHelper.LogDebug($"device instance guid==>{guid.InstanceGuid}");
                                var gp = new GamePad(di, guid);
                                GamePads.TryAdd(guid.InstanceGuid, gp);
                                OnGamePadConnected?.Invoke(this, gp);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }

                    var infinity = 0;

                    // About 100 polls of roughly 10 ms each, plus polling time, pass between
                    // device rescans.
                    while (!bquit && infinity++ < 100)
                    {
                        foreach (var gp in GamePads)
                        {
                            try
                            {
                                var gpe = gp.Value.Update();
                                OnGamePadEvent?.Invoke(this, new GamePadEventArgs()
                                {
                                    gamePad = gp.Value,
                                    gamePadEvent = gpe
                                });
                            }
                            catch (Exception e)
                            {
                                // A failed poll counts as a disconnect. The break is needed
                                // because Remove changed the dictionary inside the foreach; the
                                // other pads are polled on the next pass.
                                LogHelper.LogError(e.Message);
                                OnGamePadDisConnected?.Invoke(this, gp.Value);
                                GamePads.Remove(gp.Key, out _);
                                break;
                            }
                        }

                        Thread.Sleep(10);
                    }
                }

                foreach (var gamepad in GamePads)
                {
                    OnGamePadDisConnected?.Invoke(this, gamepad.Value);
                }
                GamePads.Clear();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        internal void Stop()
        {
            bquit = true;
            LogHelper.LogInfo("Game Control Manager Stop!");
        }
    }
}
