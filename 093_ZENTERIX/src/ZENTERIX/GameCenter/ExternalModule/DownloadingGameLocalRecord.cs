using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
using BelvaTra;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// The unfinished mobile game downloads, kept beside the recent games record so that they
    /// come back paused (or resume) at the next start.
    /// </summary>
    internal class DownloadingGameLocalRecord
    {
        private static readonly string _sConfigPath;

        private static readonly Mutex _sMutex;

        static DownloadingGameLocalRecord()
        {
            _sConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "GameCenter", "DownloadingGames.json");
            _sMutex = new Mutex(false, "DownloadingGameLocalRecordMutex-6c1d2e0a-94b7-4f53-a1de-2f1b0c7e5d38");
        }

        public static List<DownloadingGame> GetDownloadingGames()
        {
            _sMutex.WaitOne();
            try
            {
                if (!File.Exists(_sConfigPath)) return null;
                return JsonSerializer.Deserialize<List<DownloadingGame>>(File.ReadAllText(_sConfigPath));
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GetDownloadingGames error: {e.Message}");
                return null;
            }
            finally
            {
                _sMutex.ReleaseMutex();
            }
        }

        // Written at once, not on a task: it runs while the client closes.
        public static void SaveDownloadingGames(List<DownloadingGame> games)
        {
            _sMutex.WaitOne();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_sConfigPath));
                var str = JsonSerializer.Serialize(games, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                File.WriteAllText(_sConfigPath, str);
            }
            catch (Exception e)
            {
                LogHelper.LogError($"SaveDownloadingGames error: {e.Message}");
            }
            finally
            {
                _sMutex.ReleaseMutex();
            }
        }
    }
}
