/*
 * Deletes old files from named folders under the application temp path. A lazily created singleton
 * registers the folder "mp" with a one-hour age limit and starts a System.Timers.Timer. Start runs
 * one pass immediately, and each timer tick then scans every registered folder and deletes files
 * whose last access is older than that folder's limit in seconds.
 */
using BelvaTra;
using System;
using System.IO;
using System.Timers;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;
using Zenterix.MatchPage.LocalUI;
using System.Windows.Controls;

namespace Zenterix.MatchPage.Tools
{
    /*
      *  将一些临时文件定时和开启删除
      *
      */
    public class ManageFileCache
    {
        System.Timers.Timer CleanTimer;

        /// <summary>
        /// Maps a folder name to its maximum file age in seconds.
        /// </summary>
        private Dictionary<string, int> _vWorkQueue = new Dictionary<string, int>();


        /// <summary>
        /// Lazy defers construction until Instance is first read, and the constructor starts the
        /// timer, so reading Instance is what begins cleaning.
        /// </summary>
        private static Lazy<ManageFileCache> lazyInstance = new Lazy<ManageFileCache>(() => new ManageFileCache());

        public static ManageFileCache Instance => lazyInstance.Value;

        private ManageFileCache()
        {
            //默认的缓存文件夹名 保存一个小时
            EnQueue("mp", 60 * 60);
            Start();
        }
        public bool bRunning { get => _bRunnning; set => _bRunnning = value; }

        public Dictionary<string, int> vWorkQueue { get => _vWorkQueue; }

        private bool _bRunnning = false;

        public void EnQueue(string sWrokName, int second = 60)
        {
            // Dictionary.Add throws if the name is already registered, including the "mp" entry
            // added by the constructor.
            vWorkQueue.Add(sWrokName, second);
        }

        public bool IsInQueue(string sWrokName)
        {
            return vWorkQueue.ContainsKey(sWrokName);
        }
        public void DeQueue(string sWrokName)
        {
            if (IsInQueue(sWrokName))
            {
                vWorkQueue.Remove(sWrokName);
            }
        }

        public void Clear()
        {
            vWorkQueue.Clear();
        }

        public String GetDate(int delta = 0)
        {
            return "";
        }

        public void CleanOldFile()
        {
            foreach (var item in vWorkQueue)
            {
                // The path is AppTempPath, the name and GetDate's result joined with no separator
                // added.
                string sWorkPath = string.Format("{0}{1}{2}", FXService.Instance.AppTempPath, item.Key, GetDate());
                if (Directory.Exists(sWorkPath))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(sWorkPath);
                    List<string> vDeleteFiles = new List<string>();
                    foreach (FileInfo fileInfo in dirInfo.GetFiles("*"))
                    {
                        // Age is measured from LastAccessTime. For example, with a 3600-second
                        // limit, a file last accessed 61 minutes ago has an age of 3660 > 3600 and
                        // is deleted.
                        TimeSpan span = new TimeSpan(DateTime.Now.Ticks - fileInfo.LastAccessTime.Ticks);
                        if (span.TotalSeconds > item.Value)
                        {
                            vDeleteFiles.Add(fileInfo.FullName);
                        }
                    }
                    foreach (string sFile in vDeleteFiles)
                    {
                        File.Delete(sFile);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first call does anything: it creates the timer, runs one pass with errors
        /// ignored, then schedules the timer at the default 600000 ms (10 minutes). Later calls
        /// return early and ignore their interval.
        /// </summary>
        public void Start(int time = 60*1000*10)
        {
            if (CleanTimer == null)
            {
                CleanTimer = new System.Timers.Timer();
                try
                {
                    CleanOldFile();
                }
                catch
                {

                }
            }
            else
            {
                return;
            }
            CleanTimer.Interval = time;
            CleanTimer.Elapsed += CleanTimer_Elapsed; ;
            CleanTimer.Start();

        }

        /// <summary>
        /// Exceptions are swallowed, so a failed pass leaves the timer running for the next tick.
        /// </summary>
        private void CleanTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                CleanOldFile();
            }
            catch
            {

            }
        }


    }
}
