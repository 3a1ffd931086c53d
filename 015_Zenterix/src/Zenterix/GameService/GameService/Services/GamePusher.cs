/*
 * Pushes game-state, engine-state and library updates as JSON through a delegate supplied by the
 * owner, but only to groups switched on with SetRegistered. Each push first checks that its group
 * is registered, then skips a null payload, serializes the payload with System.Text.Json and calls
 * the delegate with the group name and the JSON text. A lock guards the registered set, so
 * registration changes and pushes can come from different threads.
 */
using Zenterix.GameService.GameService.Models.Requests;
using Zenterix.GameService.GameService.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Zenterix.GameService.GameService.Services
{
    internal class GamePusher : IGamePusher
    {
        /// <summary>
        /// 游戏状态分组
        /// </summary>
        public static readonly string GameStateGroupName = "gamecenter@setAppGameStatus";
        /// <summary>
        /// 引擎状态分组
        /// </summary>
        public static readonly string EngineStateGroupName = "gamecenter@updateYYBDownLoad";
        /// <summary>
        /// 库列表分组
        /// </summary>
        public static readonly string LibraryListChangedGroupName = "gamecenter@setMyGame";

        /// <summary>
        /// Takes the group name and the serialized payload. It runs on the pushing thread, after
        /// the lock has been released.
        /// </summary>
        private readonly Action<string, string> _pushAction = null;

        /// <summary>
        /// Being a set, registering a group twice has the same effect as once, and removing a group
        /// that is not registered does nothing.
        /// </summary>
        private readonly HashSet<string> _registeredGroups = new HashSet<string>();
        private readonly object _groupsLock = new object();

        public GamePusher(Action<string, string> pushAction)
        {
            _pushAction = pushAction;
        }

        public void SetRegistered(string groupName, bool register)
        {
            // Blank names are ignored here, and IsRegistered reports them as never registered.
            if (string.IsNullOrWhiteSpace(groupName))
            {
                return;
            }
            lock (_groupsLock)
            {
                if (register)
                {
                    _registeredGroups.Add(groupName);
                }
                else
                {
                    _registeredGroups.Remove(groupName);
                }
            }
        }

        public bool IsRegistered(string groupName)
        {
            if (string.IsNullOrWhiteSpace(groupName))
            {
                return false;
            }
            lock (_groupsLock)
            {
                return _registeredGroups.Contains(groupName);
            }
        }

        public void PushGameState(GameState state)
        {
            // Wrapped in an array so the game-state group always receives a JSON array; a single
            // state is sent as [{...}].
            PushGameStates(new[] { state });
        }

        public void PushGameStates(IEnumerable<GameState> states)
        {
            if (!IsRegistered(GameStateGroupName))
            {
                return;
            }

            if (states == null)
            {
                return;
            }
            // An empty sequence still pushes "[]". The sequence is enumerated during
            // serialization.
            string statesJson = JsonSerializer.Serialize(states);
            _pushAction.Invoke(GameStateGroupName, statesJson);
        }

        public void PushEngineState(EngineState state)
        {
            if (!IsRegistered(EngineStateGroupName))
            {
                return;
            }

            if (state == null)
            {
                return;
            }
            string stateJson = JsonSerializer.Serialize(state);
            _pushAction.Invoke(EngineStateGroupName, stateJson);
        }

        public void PushLibraryListGame(LibraryGame game)
        {
            if (!IsRegistered(LibraryListChangedGroupName))
            {
                return;
            }

            if (game == null)
            {
                return;
            }
            string gameJson = JsonSerializer.Serialize(game);
            _pushAction.Invoke(LibraryListChangedGroupName, gameJson);
        }
    }
}
