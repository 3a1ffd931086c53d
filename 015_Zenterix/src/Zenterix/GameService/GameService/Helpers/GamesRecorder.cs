/*
 * Stores a list of game records as a JSON file under the app config folder's GameCenter directory.
 * Reads and writes both hold a named mutex, so other processes that open the same name also wait.
 * Reads run synchronously and fall back to an empty list, while writes are queued as a chain of
 * background tasks and return at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Zenterix.GameService.GameService.Models;
using BelvaTra;

namespace Zenterix.GameService.GameService.Helpers
{
    /// <summary>
    /// 游戏记录器.
    /// </summary>
    internal static class GamesRecorder
    {
        private static readonly string _sConfigPath;
        private static readonly Mutex _sMutex;
        private static readonly object _sSaveLock = new object();
        private static Task _sSaveTask = Task.CompletedTask;

        static GamesRecorder()
        {
            _sConfigPath = Path.Combine(Path.Combine(FXService.Instance.AppConfigPath, "GameCenter"), "RecentGames.json");
            _sMutex = new Mutex(false, "GamesRecorderMutex-458f82a5-33ef-4adb-83a0-d857cb9f9aca");
        }

        /// <summary>
        /// 获取游戏记录.
        /// </summary>
        public static List<GameRecordModel> GetGameRecords()
        {
            // The mutex is released in finally, so a missing file, bad JSON or a read error still
            // frees it for writers.
            _sMutex.WaitOne();
            try
            {
                if (!File.Exists(_sConfigPath))
                {
                    return new List<GameRecordModel>();
                }

                var json = File.ReadAllText(_sConfigPath);
                // A file holding the JSON literal null yields an empty list instead of null.
                return JsonSerializer.Deserialize<List<GameRecordModel>>(json) ?? new List<GameRecordModel>();
            }
            catch (Exception e)
            {
                LogHelper.LogError("GetGameRecords error: " + e.Message);

                return new List<GameRecordModel>();
            }
            finally
            {
                _sMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 保存游戏记录（异步）.
        /// </summary>
        public static void SaveGameRecords(List<GameRecordModel> records)
        {
            // Each save is chained after the previous one under the lock, so writes run one at a
            // time in call order; the list is captured by reference and serialized only when its
            // task runs.
            lock (_sSaveLock) _sSaveTask = _sSaveTask.ContinueWith(_ =>
            {
                _sMutex.WaitOne();
                try
                {
                    var json = JsonSerializer.Serialize(records, new JsonSerializerOptions
                    {
                        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                    });
                    var dir = Path.Combine(FXService.Instance.AppConfigPath, "GameCenter");
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    File.WriteAllText(_sConfigPath, json);
                }
                catch (Exception e)
                {
                    LogHelper.LogError("SaveGameRecords error: " + e.Message);
                }
                finally
                {
                    _sMutex.ReleaseMutex();
                }
            }, TaskScheduler.Default);
        }
    }
}
