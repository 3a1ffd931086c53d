/*
 * Contract for the game service: async initialization, state queries by request, the library list,
 * command handlers for games, engine and action strings, and group registration for state pushes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenterix.GameService.GameService.Models.Requests;

namespace Zenterix.GameService.GameService.Services.Interfaces
{
    internal interface IGameService
    {
        Task InitializeAsync();

        GameState GetGameState(GameStateRequest request);
        
        List<LibraryGame> GetLibraryGameList();

        void HandleGameCommand(GameCommandRequest request);

        void HandleEngineCommand(EngineCommandRequest request);

        void HandleZenterixAction(string zenterixAction);

        void RegisterGameStateGroup(string groupName, bool register);
    }
}
