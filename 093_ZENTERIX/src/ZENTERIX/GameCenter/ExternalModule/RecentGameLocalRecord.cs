/*
 * Persists a list of recently launched games as JSON in GameCenter/RecentGamesV3.json under
 * AppConfigPath, guarded by a named system Mutex shared with every process that uses this class.
 * Reads run synchronously, while each change queues a Task.Run job that takes the mutex, reads the
 * list through GetRecentGames, edits it and rewrites the whole file. Records are matched by
 * PackageName, ignoring case. GetRecentGames takes the same mutex again from inside these jobs,
 * which works because a Mutex already owned by the thread only increases its count.
 */
using System;
using BelvaTra;
using System.IO;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameCenter.ExternalModule
{
    internal class RecentGameLocalRecord
    {
        private static readonly string _sConfigPath;

        /// <summary>
        /// Ownership belongs to a thread, so every method acquires and releases it inside one
        /// synchronous block.
        /// </summary>
        private static readonly Mutex _sMutex;

        static RecentGameLocalRecord()
        {
            _sConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "GameCenter", "RecentGamesV3.json");
            _sMutex = new Mutex(false, "RecentGameLocalRecordMutex-458f82a5-33ef-4adb-83a0-d857cb9f9aca");
        }

        /// <summary>
        /// 获取最近安装玩的游戏
        /// </summary>
        /// <returns></returns>
        public static List<RecentRecord> GetRecentGames()
        {
            _sMutex.WaitOne(); 
            try
            {
                // A missing file and an unreadable or invalid file both give null rather than an
                // empty list.
                if (!File.Exists(_sConfigPath)) return null;
                return JsonSerializer.Deserialize<List<RecentRecord>>(File.ReadAllText(_sConfigPath));
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GetRecentGames error: {e.Message}");
                return null;
            }
            finally
            {
                _sMutex.ReleaseMutex();
            }
        }

        public static void RecordRecentGame(RecentRecord record)
        {
            // Returns before the write happens; queued changes compete for the mutex and may run
            // in any order.
            Task.Run(() =>
            {
                _sMutex.WaitOne();
                try
                {
                    // Local time, set on the caller's own record object.
                    record.LastLaunchTime = DateTime.Now;
                    var recentRecords = GetRecentGames();
                    if (recentRecords == null)
                    {
                        LogHelper.LogInfo("RecordRecentGame: records is null");
                        // A file that failed to parse also lands here, so the rewrite keeps only
                        // this record.
                        recentRecords = new List<RecentRecord> { record };
                    }
                    else
                    {
                        LogHelper.LogInfo($"RecordRecentGame: file records count is {recentRecords.Count}");
                        // Replacing in place keeps the list position, so order reflects first
                        // insertion, not launch time: with [A, B], recording "a" again keeps it at
                        // index 0 with the new time.
                        var idx = recentRecords.FindIndex(x => x.PackageName.Equals(record.PackageName, StringComparison.OrdinalIgnoreCase));
                        if (idx == -1)
                        {
                            recentRecords.Add(record);
                        }
                        else
                        {
                            recentRecords[idx] = record;
                        }
                    }
                    var str = JsonSerializer.Serialize(recentRecords, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                    File.WriteAllText(_sConfigPath, str);
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"RecordRecentGame error: {e.Message}");
                }
                finally
                {
                    _sMutex.ReleaseMutex();
                }
            });
        }

        public static void RemoveRecentGameRecord(string packageName)
        {
            Task.Run(() =>
            {
                _sMutex.WaitOne();
                try
                {
                    var recentRecords = GetRecentGames();
                    if (recentRecords == null) return;
                    var idx = recentRecords.FindIndex(x => x.PackageName.Equals(packageName, StringComparison.OrdinalIgnoreCase));
                    // Only the first match is removed, and the file is rewritten only when
                    // something was removed.
                    if (idx != -1)
                    {
                        recentRecords.RemoveAt(idx);
                        var str = JsonSerializer.Serialize(recentRecords, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                        File.WriteAllText(_sConfigPath, str);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"RemoveRecentGame error: {e.Message}");
                }
                finally
                {
                    _sMutex.ReleaseMutex();
                }
            });
        }
        
        public static void RemoveRecentGameRecord()
        {
            Task.Run(() =>
            {
                _sMutex.WaitOne();
                try
                {
                    // File.Delete does not throw when the file is missing, so clearing twice is
                    // harmless.
                    File.Delete(_sConfigPath);
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"RemoveRecentGame error: {e.Message}");
                }
                finally
                {
                    _sMutex.ReleaseMutex();
                }
            });
        }

        public static void RemoveRecentGameRecord(List<string> packageNames)
        {
            Task.Run(() =>
            {
                _sMutex.WaitOne();
                try
                {
                    var recentRecords = GetRecentGames();
                    if (recentRecords == null) return;
                    foreach (var packageName in packageNames)
                    {
                        var idx = recentRecords.FindIndex(x => x.PackageName.Equals(packageName, StringComparison.OrdinalIgnoreCase));
                        // Each name removes at most one record; a name listed twice removes two
                        // matching records.
                        if (idx != -1) recentRecords.RemoveAt(idx);
                    }
                    // Rewritten even when no name matched.
                    var str = JsonSerializer.Serialize(recentRecords, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                    File.WriteAllText(_sConfigPath, str);
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"RemoveRecentGame error: {e.Message}");
                }
                finally
                {
                    _sMutex.ReleaseMutex();
                }
            });
        }
    }
}
