/*
 * Remembers which games have already shown their release notice to the user, keeping at most the
 * 10 most recent package names. The list is stored as a JSON string array in
 * GameCenter/viewedrelease.json under FXService.Instance.AppConfigPath. The constructor loads the
 * file once. HasUserViewedReleasedGame answers from memory, and RecordUserViewedReleasedGame
 * appends a name, drops the oldest entry and rewrites the whole file. Load and save errors are
 * only logged, so a failed load leaves an empty list and a failed save keeps the change in memory
 * only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zenterix.GameCenter.Model;
using BelvaTra;
using BelvaTra.Tools;

namespace Zenterix.GameCenter.Helpers
{
    /// <summary>
    /// 游戏上线信息推送帮助类
    /// </summary>
    public class GameReleaseNoticeHelper
    {
        /// <summary>
        /// The file is read the first time Instance is accessed, through the constructor.
        /// </summary>
        private static readonly Lazy<GameReleaseNoticeHelper> LazyInstance = new Lazy<GameReleaseNoticeHelper>(() => new GameReleaseNoticeHelper());

        public static GameReleaseNoticeHelper Instance => LazyInstance.Value;

        /// <summary>
        /// 用户已查看过的游戏列表
        /// </summary>
        private List<string> _userViewedReleasedGames = new List<string>();

        public GameReleaseNoticeHelper()
        {
            LoadUserViewedReleasedGames();
        }

        /// <summary>
        /// 介绍用户是否已弹出过该游戏上线提示
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns>已查看返回true</returns>
        public bool HasUserViewedReleasedGame(string packageName)
        {
            // Uses the default string comparison, so matching is exact and case-sensitive.
            return _userViewedReleasedGames.Contains(packageName);
        }

        /// <summary>
        /// 记录弹出过游戏上线提示
        /// </summary>
        /// <param name="packageName"></param>
        public void RecordUserViewedReleasedGame(string packageName)
        {
            try
            {
                // Blank names and names already in the list are ignored, and then the file is not
                // rewritten.
                if (string.IsNullOrWhiteSpace(packageName))
                    return;

                if (_userViewedReleasedGames.Contains(packageName))
                    return;

                _userViewedReleasedGames.Add(packageName);
                // Keeps 10 names: with 10 stored, adding "x" makes 11, and the oldest is removed,
                // leaving 10 with "x" last. A removed name counts as not viewed again.
                if (_userViewedReleasedGames.Count > 10)
                    _userViewedReleasedGames.RemoveAt(0);

                SaveUserViewedReleasedGames();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void SaveUserViewedReleasedGames()
        {
            try
            {
                // The whole list is written after every change.
                var sDataJons =
                    System.Text.Json.JsonSerializer.Serialize(_userViewedReleasedGames);
                var cfgPath = Path.Combine(FXService.Instance.AppConfigPath, "GameCenter");
                // The folder is created first because File.CreateText does not create missing
                // directories.
                if (!Directory.Exists(cfgPath))
                {
                    Directory.CreateDirectory(cfgPath);
                }

                // File.CreateText replaces any existing file, so the file holds only the current
                // list.
                using var fileWrite = File.CreateText(Path.Combine(cfgPath, "viewedrelease.json"));
                fileWrite.Write(sDataJons);
                fileWrite.Flush();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void LoadUserViewedReleasedGames()
        {
            try
            {
                // The same path that SaveUserViewedReleasedGames writes to.
                var filenameWhite = Path.Combine(FXService.Instance.AppConfigPath, "GameCenter", "viewedrelease.json");
                if (!File.Exists(filenameWhite))
                {
                    return;
                }

                using var sr = File.OpenText(filenameWhite);
                var nextLine = sr.ReadToEnd();
                // An empty or blank file leaves the list empty.
                if (string.IsNullOrWhiteSpace(nextLine))
                {
                    return;
                }

                // Replaces the in-memory list with the file's contents. Nothing is trimmed at
                // load, so the 10-name limit is applied only by RecordUserViewedReleasedGame.
                _userViewedReleasedGames = System.Text.Json.JsonSerializer.Deserialize<List<string>>(nextLine);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
