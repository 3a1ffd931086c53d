/*
 * Keeps a process-wide registry of media controls by id and routes named messages to each
 * control's MediaPlayMmfModel. RemoveCtrl puts a copy of the model into a backup map and starts a
 * 5-second timer. AddCtrl with the same id restores that copy. The timer evicts backups untouched
 * for over 30 seconds and stops itself once none remain. AddCtrl, RemoveCtrl and the timer lock on
 * backup, while SendMessage and GetDataByCtrlId read data without it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Zenterix.WatchPage.ViewModel;
using System.Timers;

namespace Zenterix.MediaPlay.ViewModel
{
    public class MediaPlayMmfViewModel
    {
        /// <summary>
        /// Lazy is thread-safe by default, so the constructor, and with it InitProxy, runs once on
        /// first access.
        /// </summary>
        public static MediaPlayMmfViewModel Instance => Lazy.Value;

        private System.Timers.Timer _freshBackupTimer;
        public MediaPlayMmfViewModel()
        {
            MediaPlayMmfProxy.Instance.InitProxy();

            // Created stopped; RemoveCtrl starts it, and Elapsed runs on a pool thread, hence the
            // lock on backup.
            _freshBackupTimer = new System.Timers.Timer(5000);
            _freshBackupTimer.Elapsed += _freshBackupTimer_Elapsed;
        }
        private readonly static Lazy<MediaPlayMmfViewModel> Lazy = new Lazy<MediaPlayMmfViewModel>(() => new MediaPlayMmfViewModel());
        /// <summary>
        /// data holds live controls; backup holds removed ones awaiting reuse.
        /// </summary>
        Dictionary<int, MediaPlayMmfModel> data = new Dictionary<int, MediaPlayMmfModel>();
        Dictionary<int, MediaPlayMmfModel> backup = new Dictionary<int, MediaPlayMmfModel>();

        /// <summary>
        /// Unknown ids and messages are ignored. The direct casts throw, uncaught here, unless the
        /// value is boxed as exactly that type: an int passed for DoVolumeChanged fails, for
        /// example. The as casts pass null instead.
        /// </summary>
        public void SendMessage(int id, string message, object value)
        {
            if (!data.ContainsKey(id))
            {
                return;
            }
            switch (message)
            {
                case "DoVolumeChanged":
                    data[id].DoVolumeChanged((double)value);
                    break;
                case "DoIsMutedChanged":
                    data[id].DoIsMutedChanged((bool)value);
                    break;
                case "DoOpenSource":
                    data[id].DoOpenSource((string)value);
                    break;
                case "DoStop":
                    LogHelper.LogInfo($"停止播放，并发送DoStop到管道，CtrlId={id}");
                    data[id].DoStop();
                    break;
                case "DoPlay":
                    data[id].DoPlay();
                    break;
                case "DoPause":
                    data[id].DoPause();
                    break;
                case "DoPositionChanged":
                    data[id].DoPositionChanged((TimeSpan)value);
                    break;
                case "RecOpenMedia":
                    data[id].RecOpenMedia(value as Dictionary<string, object>);
                    break;
                case "MediaOpened":
                    LogHelper.LogInfo($"收到管道MediaOpened，CtrlId={id}");
                    data[id].MediaOpened?.Invoke(value as EventArgs);
                    break;
                case "MediaEnded":
                    LogHelper.LogInfo($"收到管道MediaEnded，CtrlId={id}");
                    data[id].MediaEnded?.Invoke(value as EventArgs);
                    break;
                case "MediaFailed":
                    data[id].MediaFailed?.Invoke(value as Exception);
                    break;
            }
        }
        public MediaPlayMmfModel GetDataByCtrlId(int CtrlId)
        {
            if (!data.ContainsKey(CtrlId))
            {
                return null;
            }
            return data[CtrlId];
        }

        private void _freshBackupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DateTime now=DateTime.Now;

            lock (backup)
            {
            List<int> deles = new List<int>();
            foreach(var kv in backup)
            {
                // Example: an entry last modified 31 seconds before the tick gives about 31000 ms,
                // over 30000, so it is evicted. Keys are collected first because removing during
                // enumeration would throw.
                if((now- kv.Value.LastModified).TotalMilliseconds > 30000)
                {
                    deles.Add(kv.Key);
                }
            }

            foreach(var del in deles)
            {
                backup.Remove(del);
            }
            // Stopping when empty leaves RemoveCtrl to restart the timer.
            if(backup.Count <= 0)
            {
                _freshBackupTimer.Stop();
            }
            }
        }
        public void AddCtrl(int id,string type)
        {
            lock (backup)
            try
            {
                if (data.ContainsKey(id))
                {
                    LogHelper.LogInfo("CtrlId这个广告id已经存在，不重复添加");
                    return;
                }
                // The backed-up object itself is reused and also stays in backup. Its old AdvType
                // is kept and type is ignored, and the refreshed timestamp delays eviction for
                // another 30 seconds.
                if(backup.ContainsKey(id))
                {
                    data.Add(id, backup[id]);
                    backup[id].LastModified = DateTime.Now;
                    LogHelper.LogInfo($"从backup中添加MediaPlayMmfCtrl = {id}");
                    return;
                }
                var model = new MediaPlayMmfModel();
                model.CtrlId = id;
                model.AdvType = type;
                
                data.Add(id, model);
                LogHelper.LogInfo($"添加MediaPlayMmfCtrl = {id}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString()??"");
            }
        }
        public void RemoveCtrl(int id)
        {
            lock (backup)
            try
            {
                if (data.ContainsKey(id))
                {
                    _freshBackupTimer.Start();

                    // Clearing the callbacks first keeps the live handlers out of the backup copy.
                    data[id].MediaEnded = null;
                    data[id].MediaFailed = null;
                    data[id].MediaOpened = null;
                    // An existing backup is kept as is; only its timestamp is refreshed.
                    if (!backup.ContainsKey(id))
                    {
                        backup.Add(id, new MediaPlayMmfModel(data[id]));
                    }
                    backup[id].LastModified = DateTime.Now;
                    data.Remove(id);
                    LogHelper.LogInfo($"删除MediaPlayMmfCtrl = {id}");
                }
                else
                {
                    LogHelper.LogInfo($"无法删除MediaPlayMmfCtrl = {id}，找不到当前id");
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }
    }
}
