/*
 * Contract for pushing game states, engine state and library entries, with per-group registration
 * that IsRegistered reports back.
 */
using System.Collections.Generic;
using Zenterix.GameService.GameService.Models.Requests;

namespace Zenterix.GameService.GameService.Services.Interfaces
{
    internal interface IGamePusher
    {
        void SetRegistered(string groupName, bool register);
        bool IsRegistered(string groupName);

        void PushGameState(GameState state);

        void PushGameStates(IEnumerable<GameState> states);

        void PushEngineState(EngineState state);
        
        void PushLibraryListGame(LibraryGame game);
    }
}
