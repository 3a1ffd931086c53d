using System.Collections.Generic;
using System.Windows;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.Component
{
    /// <summary>
    /// The state of the room's game. A switch the table does not allow from the current state is
    /// refused (false), which is how the callers keep a second start, queue or reconnect out.
    /// </summary>
    public class StateMachine : IComponent
    {
        // Each state with the states it may be entered from. Stopping may be entered from any
        // state but Stopped.
        private static readonly Dictionary<GameState, GameState[]> _enterFrom = new Dictionary<GameState, GameState[]>
        {
            { GameState.Ready,        new[] { GameState.Stopped, GameState.Ready } },
            { GameState.Queueing,     new[] { GameState.Ready, GameState.ResumeQueue } },
            { GameState.ResumeQueue,  new[] { GameState.Ready, GameState.Stopped } },
            { GameState.Starting,     new[] { GameState.Ready, GameState.Queueing, GameState.ResumeQueue } },
            { GameState.Started,      new[] { GameState.Starting } },
            { GameState.Connecting,   new[] { GameState.Ready, GameState.Stopped, GameState.Started } },
            { GameState.Connected,    new[] { GameState.Connecting, GameState.Reconnected } },
            { GameState.Running,      new[] { GameState.Connected, GameState.Reconnected, GameState.Running } },
            { GameState.Disconnected, new[] { GameState.Connecting, GameState.Connected, GameState.Running, GameState.Reconnecting, GameState.Reconnected } },
            { GameState.Reconnecting, new[] { GameState.Disconnected } },
            { GameState.Reconnected,  new[] { GameState.Reconnecting } },
            { GameState.Stopped,      new[] { GameState.Stopping, GameState.Ready, GameState.Queueing } },
        };

        private readonly object _lock = new object();
        private GameState _state = GameState.Stopped;
        private string _gameName = "";

        public GameState CurrentState
        {
            get { lock (_lock) return _state; }
        }

        public string CurrentGameName
        {
            get { lock (_lock) return _gameName; }
        }

        public bool IsCurrentState(GameState state)
        {
            lock (_lock) return _state == state;
        }

        public bool SwitchState(GameState state)
        {
            lock (_lock)
            {
                bool allowed = state == GameState.Stopping
                    ? _state != GameState.Stopped
                    : System.Array.IndexOf(_enterFrom[state], _state) >= 0;
                if (!allowed)
                {
                    LogHelper.LogError($"game state {_state} => {state} refused");
                    return false;
                }
                LogHelper.LogInfo($"game state {_state} => {state}, game {_gameName}");
                _state = state;
                return true;
            }
        }

        public void SetCurrentGameName(string name)
        {
            lock (_lock) _gameName = name ?? "";
        }

        public IComponent QueryInterface(string name)
        {
            return name == typeof(StateMachine).ToString() ? this : null;
        }

        public FrameworkElement GetHostView(object param)
        {
            return null;
        }

        public void ServerPush(CYLANIA.CommChatRoomNotice notice)
        {
        }

        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
        }
    }
}
