/*
 * Contract for the game library: it finds games by unique id, lists all games and handles game,
 * engine and action commands as ValueTasks. It raises events when one game's status, several
 * games' statuses or the library list changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameService.GameService.Models.Requests;

namespace Zenterix.GameService.GameService.Services.Interfaces
{
    internal interface ILibraryService
    {
        event Action<GameModelBase> GameStatusChanged;
        event Action<IReadOnlyCollection<GameModelBase>> GamesStatusChanged;
        event Action<GameModelBase, bool> LibraryListChanged;

        Task InitializeAsync();

        GameModelBase FindGame(string gameUniqueId);

        ValueTask HandleGameCommand(GameCommandRequest request);

        ValueTask HandleEngineCommand(EngineCommandRequest request);

        ValueTask HandleZenterixAction(string zenterixAction);

        IReadOnlyCollection<GameModelBase> GetAllGames();
    }
}
