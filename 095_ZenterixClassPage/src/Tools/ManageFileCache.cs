/*
 * Periodically deletes stale files from per-work folders under the application's temp path. The
 * lazily created single instance registers the "cp" work with a limit of 60*60*24*2 = 172800
 * seconds (two days) and starts a timer. Each tick walks the work queue and builds each folder
 * path from the temp path, the work name and GetDate. It then deletes every file whose last access
 * time is older than that work's limit in seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelvaTra;

namespace Zenterix.ClassPage.Tools
{    
    public  class ManageFileCache
    {         
        public static ManageFileCache Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        private Boolean _bRunnning=false;
        Dictionary<String, int> _vWorkQueue = new Dictionary<String, int>();

        private ManageFileCache() {
            EnQueue("cp", 60*60*24*2);

            Start();
        
        }
        public Boolean bRunning
        {
            get { return _bRunnning; }
            set { _bRunnning = value; }
        }
        public Dictionary<String, int> vWorkQueue
        {
            get { return _vWorkQueue; }
        }
        /// <summary>
        /// Dictionary.Add throws on a name that is already queued, so queuing the same name twice
        /// fails; the default limit is 60 seconds.
        /// </summary>
        public void EnQueue(string sWrokName,  int  second = 60)
        {
            vWorkQueue.Add(sWrokName, second);
        }

        public Boolean IsInQueue(string sWrokName)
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

        public string GetDate( int delta = 0)
        {
            return "";
        }
        System.Timers.Timer CleanTimer;
        public void CleanOldFile()
        {
            foreach (var item in vWorkQueue)
            {
                String path = String.Format("{0}{1}{2}", FXService.Instance.AppTempPath, item.Key, GetDate());
                if (Directory.Exists(path))
                {
                    DirectoryInfo folder = new DirectoryInfo(path);
                    // Paths are gathered first and deleted only after the listing loop has
                    // finished.
                    List<string> vTemp = new List<String>();
                    foreach (FileInfo file in folder.GetFiles("*"))
                    {
                        TimeSpan span = new TimeSpan(DateTime.Now.Ticks - file.LastAccessTime.Ticks);
                        if (span.TotalSeconds > (double)item.Value)
                        {
                            vTemp.Add(file.FullName);
                        }
                    }
                    foreach(string strFile in vTemp)
                    { 
                        File.Delete(strFile);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first call creates and starts the timer; later calls return at once and leave
        /// the interval unchanged. The default of 600000 ms runs a clean pass every ten minutes.
        /// </summary>
        public void Start(int time = 600000)
        {
            if (CleanTimer == null)
            {
                CleanTimer = new System.Timers.Timer();
            }
            else
            {
                return;
            }
            CleanTimer.Interval = time;
            CleanTimer.Elapsed += CleanTimer_Elapsed;
            CleanTimer.Start();

        }

        private void CleanTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Any exception from a clean pass is discarded, so later ticks still run.
            try
            {
                CleanOldFile();
            }
            catch
            {
            }
        }

        static Lazy<ManageFileCache> lazyInstance = new Lazy<ManageFileCache>(() => { return new ManageFileCache(); });
    }
}
