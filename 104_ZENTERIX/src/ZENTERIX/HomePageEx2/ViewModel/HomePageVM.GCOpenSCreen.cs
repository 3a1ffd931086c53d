/*
 * Tears down the opening-screen ad player when playback ends and keeps the per-item opening-screen
 * settings in a Base64 text file under the app config folder. OpenScreenAdPlayFinish runs on the
 * UI thread. It stops the storyboard, detaches the player's handlers, removes the player from its
 * grid, clears the ad images and starts the big card, then requests a garbage collection on a pool
 * thread. ReadPlayerConfig loads the last play time and copies unexpired items into
 * _openScreenConfig, while deleting the cached files of expired items in the background.
 * SavePlayerConfig writes _lastPlayTime and the whole map back to the file. All three file methods
 * pick the debug or release file name from bDevEnv, so those paths must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.UI;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Wup;
using System.IO;
using Zenterix.HomePageEx2.Model;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        #region 开屏动画相关
        /// <summary>
        /// Every step runs through FastInvokeOnUIAsync because it touches the player element, the
        /// grid and bound properties, which belong to the UI thread.
        /// </summary>
        private void OpenScreenAdPlayFinish()
        {
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    // Clearing this flag first lets ReportHomePageCardShowEvent report big-card
                    // exposure again; it skips the big cards while the flag is true.
                    bOpenAdPlaying = false;
                    StopAdPlayerAnimation();
                    // -1 means no countdown is running.
                    iOpenScreenAdLeftSec = -1;
                    if (_openAdPlayer != null)
                    {
                        // The player is rewound, its source dropped, handlers detached and the
                        // media closed before it is removed from the grid and the field is nulled.
                        // The next ad therefore builds a fresh player, and the null check turns
                        // this block into a no-op on a second call.
                        _openAdPlayer.Position = 0;
                        _openAdPlayer.Source = null;
                        // Detaching all five handlers stops the discarded player from calling back
                        // into this view model and leaves it holding no delegate to it.
                        _openAdPlayer.MediaOpened -= OpenadPlayer_MediaOpened;
                        _openAdPlayer.MediaEnded -= OpenadPlayer_MediaEnded;
                        _openAdPlayer.MediaFailed -= OpenadPlayer_MediaFailed;
                        _openAdPlayer.MediaStateChanged -= OpenadPlayer_MediaStateChanged;
                        _openAdPlayer.MediaPostionChanged -= OpenadPlayer_MediaPostionChanged;
                        _openAdPlayer.CleanMediaCache();
                        _openAdPlayer.CloseMedia();
                        _adPlayerGrid.Children.Remove(_openAdPlayer);
                        _openAdPlayer = null;
                    }
                    // Nulling both images lets their bindings release the ad bitmaps before the
                    // collection below.
                    OpenAdImage = null;
                    OpenAdFirstFrameCover = null;  
                    PlayBigCard();                  
                    // This reads index 0 of vBigCardList. An empty list throws here, and the catch
                    // only logs the message, after PlayBigCard has already run.
                    LogHelper.LogInfo(string.Format("refhresh bigcard Info BigCardInfo:{0}/{1}", vBigCardList[0].lPresenterId, vBigCardList[0].sNick));
                    // The collection is queued on a pool thread so the UI thread does not wait for
                    // it. It comes after the player and image references above have been released.
                    Task.Run(() =>
                    {
                        //显示开屏运营位一段时间后，Gc一次释放内存
                        GC.Collect();
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// This stops the storyboard and removes only its first child animation. The count check
        /// makes it a no-op when no animation is attached, and any exception is logged rather than
        /// thrown to the teardown.
        /// </summary>
        private void StopAdPlayerAnimation()
        {
            try
            {
                if (_playStoryboard != null && _playStoryboard.Children.Count > 0)
                {
                    _playStoryboard.Stop();
                    _playStoryboard.Children.RemoveAt(0);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Deletes the settings file that bDevEnv selects; a missing file returns early.
        /// ReadPlayerConfig calls this when the stored data cannot be read, so the next start does
        /// not fail on the same file.
        /// </summary>
        private void RemoveConfig()
        {
            try
            {
                string filePath = "";
                if (FXService.Instance.bDevEnv)
                {
                    filePath = Path.Combine(FXService.Instance.AppConfigPath, "HomePage\\OpenScreenSettingDebug.data");
                }
                else
                {
                    filePath = Path.Combine(FXService.Instance.AppConfigPath, "HomePage\\OpenScreenSetting.data");
                }
                if (!File.Exists(filePath))
                {
                    return;
                }
                File.Delete(filePath);               
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 解析缓存中的数据
        /// </summary>
        private void ReadPlayerConfig()
        {
            // A missing file leaves _openScreenConfig and _lastPlayTime unchanged.
            try
            {
                string filePath = "";
                if (FXService.Instance.bDevEnv)
                {
                    filePath = Path.Combine(FXService.Instance.AppConfigPath, "HomePage\\OpenScreenSettingDebug.data");
                }
                else
                {
                    filePath = Path.Combine(FXService.Instance.AppConfigPath, "HomePage\\OpenScreenSetting.data");
                }
                if (!File.Exists(filePath))
                {
                    return;
                }

                // The file holds Base64 text of a Wup-encoded OpenScreenConfig. Bad Base64 or bad
                // encoded data throws, and the catch deletes the file.
                OpenScreenConfig resp = WupHelper.ByteToResp<OpenScreenConfig>(System.Convert.FromBase64String(File.ReadAllText(filePath)));
                // lLastPlayTime and lEndTime are DateTime tick counts, matching the Ticks value
                // that SavePlayerConfig writes.
                _lastPlayTime = new DateTime(resp.lLastPlayTime);
                DateTime dtNow = DateTime.Now;//当前时间

                List<OpenScreenItem> removeItem = new List<OpenScreenItem>();

                // Only items whose end time is still in the future are kept. For example, an item
                // ending yesterday gives dtNow >= dtEndTime, so it is queued for file deletion and
                // not added to the map.
                foreach (var item in resp.mpOpenScreenConfigs)
                {                   
                    DateTime dtEndTime = new DateTime(item.Value.lEndTime);
                    if (dtNow < dtEndTime)
                    {
                        // Indexer assignment overwrites an existing key instead of throwing on a
                        // duplicate. Keys already in the map but absent from the file stay in
                        // place.
                        _openScreenConfig[item.Key] = item.Value;
                    }
                    else
                    {
                        removeItem.Add(item.Value);
                    }
                }

                //删除已过期视频缓存
                if (removeItem.Count > 0)
                {
                    // Deletion runs on a pool thread, and removeItem is local, so no other code
                    // touches it. Expired items never enter _openScreenConfig, so the next
                    // SavePlayerConfig drops them from the file too.
                    Task.Run(() =>
                    {
                        try
                        {
                            foreach (var item in removeItem)
                            {
                                // Each path is checked on its own, so a missing video file does
                                // not stop the image file from being deleted.
                                if (File.Exists(item.sVideoCachePath))
                                {
                                    File.Delete(item.sVideoCachePath);
                                }
                                if (File.Exists(item.sImageCachePath))
                                {
                                    File.Delete(item.sImageCachePath);
                                }
                            }
                            removeItem.Clear();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }

                    });
                }
            }
            catch(Exception ex)
            {
                // The unreadable file is deleted before logging, so the next read starts from an
                // empty configuration instead of failing again.
                RemoveConfig();
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 缓存数据
        /// </summary>
        private void SavePlayerConfig()
        {
            try
            {                
                OpenScreenConfig resp = new OpenScreenConfig();
                resp.lLastPlayTime = _lastPlayTime.Ticks;
                // The live map is assigned, not copied. Expired items were already filtered out at
                // read time.
                resp.mpOpenScreenConfigs = _openScreenConfig;
                // The HomePage folder is created first because WriteAllText does not create
                // missing directories.
                string folder = Path.Combine(FXService.Instance.AppConfigPath, "HomePage");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                string data = WupHelper.RspToBase64<OpenScreenConfig>(resp);
                string filePath = "";
                if (FXService.Instance.bDevEnv)
                {
                    filePath = Path.Combine(FXService.Instance.AppConfigPath, "HomePage\\OpenScreenSettingDebug.data");
                }
                else
                {
                    filePath = Path.Combine(FXService.Instance.AppConfigPath, "HomePage\\OpenScreenSetting.data");
                }
                // WriteAllText replaces any existing file with the new Base64 text.
                File.WriteAllText(filePath, data);

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion
    }
}
