/*
 * Turns a game model into two outgoing shapes: a GameState progress snapshot and a LibraryGame
 * entry for the library list. The library conversion switches on the concrete model type, because
 * the icon comes from each subclass's GameConfig, which the base class does not expose. Only
 * MobileGameModel and PcGameModel are handled. Other model types, and null input, throw.
 */
using System;
using Zenterix.GameService.GameService.Models.Requests;

namespace Zenterix.GameService.GameService.Models
{
    internal static class GameModelExtensions
    {
        /// <summary>
        /// Copies only identity, status, sizes and speed, so it does not need GameInfo to be set.
        /// </summary>
        public static GameState ToGameState(this GameModelBase game)
        {
            if (game == null)
            {
                throw new ArgumentNullException(nameof(game));
            }

            return new GameState()
            {
                GameUniqueId = game.GameUniqueId,
                GameStatus = game.GameStatus,
                TotalSize = game.TotalSize,
                DownloadedSize = game.DownloadedSize,
                DownloadSpeed = game.DownloadSpeed,
            };
        }

        /// <summary>
        /// isAdd is copied into the result unchanged; the caller decides whether the entry is an
        /// addition.
        /// </summary>
        public static LibraryGame ToLibraryListGame(this GameModelBase game, bool isAdd)
        {
            if (game == null)
            {
                throw new ArgumentNullException(nameof(game));
            }

            // Checked before the switch because both branches read GameId, GameName, AppJson and
            // GameLandingUrl from GameInfo. The exception's message is the property name.
            if (game.GameInfo == null)
            {
                throw new ArgumentException(nameof(GameModelBase.GameInfo));
            }

            switch (game)
            {
                // The identity and type come from the model, but the name, id, app JSON and
                // landing URL come from its GameInfo. The icon comes from the mobile config's
                // IconUrl.
                case MobileGameModel mobile:
                    {
                        return new LibraryGame()
                        {
                            IsAdd = isAdd,
                            GameUniqueId = mobile.GameUniqueId,
                            GameId = mobile.GameInfo.GameId,
                            GameName = mobile.GameInfo.GameName,
                            GameIcon = mobile.GameConfig.IconUrl,
                            GameType = mobile.GameType,
                            AppJson = mobile.GameInfo.AppJson,
                            GameLandingUrl = mobile.GameInfo.GameLandingUrl,
                            RecentLaunchTime = mobile.RecentLaunchTime
                        };
                    }
                // Builds the same fields as the mobile branch, taking the icon from the PC model's
                // GameConfig.
                case PcGameModel pcGame:
                    {
                        return new LibraryGame()
                        {
                            IsAdd = isAdd,
                            GameUniqueId = pcGame.GameUniqueId,
                            GameId = pcGame.GameInfo.GameId,
                            GameName = pcGame.GameInfo.GameName,
                            GameIcon = pcGame.GameConfig.IconUrl,
                            GameType = pcGame.GameType,
                            AppJson = pcGame.GameInfo.AppJson,
                            GameLandingUrl = pcGame.GameInfo.GameLandingUrl,
                            RecentLaunchTime = pcGame.RecentLaunchTime
                        };
                    }
                // Reached by any other subclass of GameModelBase. The message includes the runtime
                // type name and the game type to identify the caller.
                default:
                    {
                        throw new InvalidOperationException($"Unsupported game model type: {game?.GetType()?.FullName}, GameType: {game?.GameType}.");
                    }
            }
        }
    }
}
