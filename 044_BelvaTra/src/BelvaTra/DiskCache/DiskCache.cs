/*
 * Stores byte payloads on disk in one folder, one file per key, named key.seconds so each file
 * carries its time to live in its extension. Construction creates the folder, rebuilds the
 * in-memory index from existing files using their creation time, and queues a single thread-pool
 * sweep that deletes expired entries. A writer claims its key in _fileWritePending for the whole
 * write. Readers poll that set for up to ten seconds before opening the indexed file, so they do
 * not open a file mid-write. Counted permission failures make GetPermission false once they reach
 * ten.
 */
using BelvaTra.Log;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace BelvaTra.DiskCache
{
    public class DiskCache
    {
        readonly string _cachePath;
        readonly TimeSpan _defaultDuration;
        /// <summary>
        /// Incremented when construction fails and on UnauthorizedAccessException in AddCacheBytes.
        /// </summary>
        private int _checkPermissionCount;
        public bool GetPermission()
        {
            return _checkPermissionCount < 10;
        }

        /// <summary>
        /// The default time to live is 30 days.
        /// </summary>
        public DiskCache(string cachePath) : this(cachePath, TimeSpan.FromDays(30))
        {

        }

        public DiskCache(string cachePath, TimeSpan defaultDuration)
        {
            try
            {
                // A full path keeps every later Path.Combine absolute; an invalid path throws into
                // the catch below and leaves _cachePath null.
                _cachePath = Path.GetFullPath(cachePath);
                _defaultDuration = defaultDuration;

                if (!Directory.Exists(_cachePath))
                {
                    Directory.CreateDirectory(_cachePath);
                }

                InitEntries();
                // Expiry is checked only in this one sweep, because the read methods never compare
                // an entry's TimeToLive.
                ThreadPool.QueueUserWorkItem(CleanCallback);
                LogUtils.Log("DiskCache", "disk_cache_path is " + cachePath);
            }
            catch (Exception ex)
            {
                _checkPermissionCount++;
                LogUtils.Error("DiskCache", $"diskCache init Exception: {ex.Message}, _checkPermissionCount:{_checkPermissionCount}");
            }
        }
        /// <summary>
        /// Used as a concurrent set of keys with a write in progress; the byte value carries no
        /// meaning.
        /// </summary>
        readonly ConcurrentDictionary<string, byte> _fileWritePending = new ConcurrentDictionary<string, byte>();
        /// <summary>
        /// Maps each key (the file name without its extension) to its file name, creation time and
        /// time to live.
        /// </summary>
        readonly ConcurrentDictionary<string, CacheEntry> _entries = new ConcurrentDictionary<string, CacheEntry>();

        private void InitEntries()
        {
            var directroy = new DirectoryInfo(_cachePath);
            var files = directroy.EnumerateFiles();

            foreach (var file in files)
            {
                // Example: "abc.3600" gives key "abc" and extension ".3600", which means 3600
                // seconds.
                var name = Path.GetFileNameWithoutExtension(file.Name);
                var durationText = file.Extension;
                var duration = GetDuration(durationText);

                _entries.TryAdd(name, new CacheEntry(file.CreationTimeUtc, duration, file.Name));
            }
        }

        TimeSpan GetDuration(string text)
        {
            // Splitting ".3600" on '.' with empty parts removed leaves "3600". No extension, or a
            // non-numeric one like ".tmp", falls back to _defaultDuration.
            var firstElement = text.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

            if (string.IsNullOrWhiteSpace(firstElement))
                return _defaultDuration;

            if (!int.TryParse(firstElement, out int seconds))
                return _defaultDuration;

            return TimeSpan.FromSeconds(seconds);
        }

        /// <summary>
        /// Returns null on wait timeout, on an unknown key, or on any read error.
        /// </summary>
        internal byte[]? GetCacheBytes(string key)
        {
            try
            {
                if (!WaitWrite(key, TimeSpan.FromSeconds(10)))
                {
                    LogUtils.Error("DiskCache", "GetCacheBytes WaitWrite for " + key + ", timeout!");
                    return null;
                }

                if (!_entries.TryGetValue(key, out CacheEntry? entry))
                {
                    return null;
                }

                var fileName = Path.Combine(_cachePath, entry.FileName);
                // The stream is disposed once ReadAllBytes has buffered the whole file.
                using var stream = FileStore.GetInputStream(fileName, false);
                var bytes = FileStore.ReadAllBytes(stream);

                return bytes;
            }
            catch (DirectoryNotFoundException)
            {
                // Recreating the folder lets later writes succeed; the index entry is left in
                // place and this call reports a miss.
                Directory.CreateDirectory(_cachePath);
                return null;
            }
            catch (Exception ex)
            {
                LogUtils.Error("DiskCache", "GetCacheBytes Exception: " + ex.Message + ", key:" + key);
                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetCacheBytes, but the caller receives the open stream and must dispose
        /// it.
        /// </summary>
        internal Stream? GetCacheStream(string key)
        {
            try
            {
                if (!WaitWrite(key, TimeSpan.FromSeconds(10)))
                {
                    LogUtils.Error("DiskCache", "GetCacheStream WaitWrite for " + key + ", timeout!");
                    return null;
                }

                if (!_entries.TryGetValue(key, out CacheEntry? entry))
                {
                    return null;
                }

                var fileName = Path.Combine(_cachePath, entry.FileName);
                return FileStore.GetInputStream(fileName, false);
            }
            catch (DirectoryNotFoundException)
            {
                Directory.CreateDirectory(_cachePath);
                return null;
            }
            catch (Exception ex)
            {
                LogUtils.Error("DiskCache", "GetCacheStream Exception: " + ex.Message + ", key:" + key);
                return null;
            }
        }

        /// <summary>
        /// Claims the key, deletes the file of any previous entry, writes a new file named after
        /// the duration, then updates the index. Example: key "img" with a null duration and the
        /// 30-day default gives "img.2592000".
        /// </summary>
        internal bool AddCacheBytes(string key, byte[] bytes, TimeSpan? duration)
        {
            // A second writer for the same key fails at once rather than waiting.
            if (!_fileWritePending.TryAdd(key, 1))
            {
                LogUtils.Error("DiskCache", "AddCacheBytes error, Can't save to disk as another write with the same key is pending: " + key);
                return false;
            }

            try
            {
                if (!Directory.Exists(_cachePath))
                {
                    Directory.CreateDirectory(_cachePath);
                }

                if (_entries.TryGetValue(key, out CacheEntry? entry))
                {
                    var fileName = Path.Combine(_cachePath, entry.FileName);
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }

                // The cast drops fractional seconds: 90.7 s gives "key.90", while the index keeps
                // 90.7 s until the next reload.
                var name = $"{key}.{(long)(duration?.TotalSeconds ?? _defaultDuration.TotalSeconds)}";
                var filePath = Path.Combine(_cachePath, name);

                // If a file with this name is still present, the method returns true without
                // writing the new bytes or changing the index.
                if (File.Exists(filePath))
                {
                    return true;
                }

                using var filestream = FileStore.GetOutPutStream(filePath, false);
                filestream.Write(bytes);
                // The index changes only after the bytes are written, with the current time as the
                // origin.
                _entries[key] = new CacheEntry(DateTime.UtcNow, duration ?? _defaultDuration, name);
                LogUtils.Log("DiskCache", "AddCacheBytes finish, File " + filePath + " saved to disk cache for key " + key);
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                _checkPermissionCount++;
                LogUtils.Error("DiskCache", $"AddCacheBytes CreatFile UnauthorizedAccessException: {ex.Message}, key:{key}, _checkPermissionCount:{_checkPermissionCount}");
                return false;
            }
            catch (IOException ex)
            {
                // IOException is logged and returns true, unlike the other failures here.
                LogUtils.Error("DiskCache", "AddCacheBytes CreatFile IOException: " + ex.Message + ", key:" + key);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("DiskCache", "AddCacheBytes Exception: " + ex.Message + ", key:" + key);
                return false;
            }
            finally
            {
                // Releasing the claim in finally lets waiting readers continue even after a
                // failure.
                _fileWritePending.TryRemove(key, out _);
            }
        }

        /// <summary>
        /// Same flow as AddCacheBytes, but it copies from the current position of the stream. Here
        /// UnauthorizedAccessException goes to the general catch and is not counted.
        /// </summary>
        internal bool AddCacheStream(string key, Stream stream, TimeSpan? duration)
        {
            if (!_fileWritePending.TryAdd(key, 1))
            {
                LogUtils.Error("DiskCache", "AddCacheStream error, Can't save to disk as another write with the same key is pending: " + key);
                return false;
            }

            try
            {
                if (!Directory.Exists(_cachePath))
                {
                    Directory.CreateDirectory(_cachePath);
                }

                if (_entries.TryGetValue(key, out CacheEntry? entry))
                {
                    var fileName = Path.Combine(_cachePath, entry.FileName);
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }

                var name = $"{key}.{(long)(duration?.TotalSeconds ?? _defaultDuration.TotalSeconds)}";
                var filePath = Path.Combine(_cachePath, name);

                if (File.Exists(filePath))
                {
                    return true;
                }

                using var filestream = FileStore.GetOutPutStream(filePath, false);
                stream.CopyTo(filestream);
                // Rewinding lets the caller reuse the source, which must be seekable for this line
                // to succeed.
                stream.Position = 0;
                _entries[key] = new CacheEntry(DateTime.UtcNow, duration ?? _defaultDuration, name);
                LogUtils.Log("DiskCache", "AddCacheStream finish, File " + filePath + " saved to disk cache for key " + key);
                return true;
            }
            catch (IOException ex)
            {
                LogUtils.Error("DiskCache", "AddCacheBytes CreatFile IOException: " + ex.Message + ", key:" + key);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("DiskCache", "AddCacheStream Exception: " + ex.Message + ", key:" + key);
                return false;
            }
            finally
            {
                _fileWritePending.TryRemove(key, out _);
            }
        }

        /// <summary>
        /// The state argument is unused.
        /// </summary>
        private void CleanCallback(object? state)
        {
            var now = DateTime.UtcNow;

            // Example: an entry created at 10:00 with 3600 s expires after 11:00. ToArray takes a
            // snapshot before any removal.
            var expired = _entries.Where(kvp => kvp.Value.Origin + kvp.Value.TimeToLive < now).ToArray();

            foreach (var kvp in expired)
            {
                // The entry leaves the index before the delete, so a failed delete leaves the file
                // on disk until the next construction indexes it again.
                if (_entries.TryRemove(kvp.Key, out CacheEntry? entry))
                {
                    try
                    {
                        File.Delete(Path.Combine(_cachePath, entry.FileName));
                        LogUtils.Log("DiskCache", "SimpleDiskCache: Removing expired file " + entry.FileName);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("DiskCache", "SimpleDiskCache: Removing expired file [ " + entry.FileName + " ] fail, ex = " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at once when no write is pending. Otherwise it blocks the calling thread,
        /// checking every 20 ms, and returns false once the timeout passes.
        /// </summary>
        private bool WaitWrite(string key, TimeSpan timeout)
        {
            try
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                while (_fileWritePending.ContainsKey(key))
                {
                    if (stopwatch.ElapsedMilliseconds > timeout.TotalMilliseconds)
                    {
                        stopwatch.Stop();
                        return false;
                    }
                    Thread.Sleep(TimeSpan.FromMilliseconds(20));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("DiskCache", "WaitWrite Exception: " + ex.Message + ", key:" + key);
                return false;
            }
        }
    }
}
