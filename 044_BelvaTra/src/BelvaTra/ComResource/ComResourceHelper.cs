/*
 * Keeps a per-business-type catalog of resource items and a per-type version string, and saves
 * both across runs as one Base64 text holding a Jce-serialized ResourceInfo. The singleton
 * constructor loads that file once and hooks app exit, and the exit handler writes the current
 * maps back. UpdateResource merges incoming items into the catalog and also records them in a
 * separate added-items map, which DeleteResourceById prunes along with the catalog. GetAllResource
 * and GetAddResource hand out the live inner dictionaries. Version strings are either replaced
 * wholesale or seeded empty for new types, and GetMapBizVersion returns a copy.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Wup.Jce;

namespace BelvaTra.ComResource
{
    /// <summary>
    /// Normally reached through Instance; each construction loads the saved file and attaches
    /// another exit handler that saves it.
    /// </summary>
    public class ComResourceHelper
    {
        /// <summary>
        /// 资源业务配置
        /// </summary>
        public enum EUniformResourceBiz
        {
            TypeProps = 1, ///道具
            TypeEmoji = 2, ///表情
            TypeFansBadge = 8, ///粉丝徽章
            TypeConsumeLevelBadge = 17, ///等级勋章
        }

        /// <summary>
        /// Keys are biz type numbers as in EUniformResourceBiz; an empty-string value means
        /// SetMapBizVersionByType added the type without a version.
        /// </summary>
        private Dictionary<int, string> _mapBizVersion = new Dictionary<int, string>(); //待下载bizType对应的sid
        /// <summary>
        /// The outer map is locked on itself, and inner maps are keyed by ResourceItem.sId; a
        /// successful load replaces the whole outer map.
        /// </summary>
        private Dictionary<int, ConcurrentDictionary<string, ResourceItem>> _mapResources = new Dictionary<int, ConcurrentDictionary<string, ResourceItem>>(); // biztype对应的资源<sId,item>
        /// <summary>
        /// Both read and save switch this to the Dev file when bDevEnv is set, so the two always
        /// use the same file.
        /// </summary>
        private string _mSJceFileUrl = Path.Combine(FXService.Instance.AppConfigPath, @"ComResource\ResourceList.config"); //资源配置化存储文件 

        public ComResourceHelper()
        {
            try
            {
                // ReadPropertyListConfig catches its own exceptions, so a bad file still lets the
                // exit hook below be attached.
                ReadPropertyListConfig();

                FXService.Instance.ActAppExit += DoOnAppExited;
            }
            catch (Exception e)
            {
                Log.LogUtils.Error(nameof(ComResourceHelper), e.Message);
            }
        }

        public static ComResourceHelper Instance => Lazy.Value;

        /// <summary>
        /// Lazy&lt;T&gt; with a factory defaults to thread-safe execution, so concurrent first
        /// calls to Instance build only one object.
        /// </summary>
        private static readonly Lazy<ComResourceHelper> Lazy = new Lazy<ComResourceHelper>(
            () => new ComResourceHelper()
        );

        /// <summary>
        /// The in-memory maps reach disk here, when the app raises ActAppExit.
        /// </summary>
        private void DoOnAppExited()
        {
            SavePropertyListConfig();
        }

        private void ReadPropertyListConfig()
        {
            try
            {
                if (FXService.Instance.bDevEnv) { _mSJceFileUrl = Path.Combine(FXService.Instance.AppConfigPath, @"ComResource\ResourceListDev.config"); }

                // With no file the maps keep their empty initial dictionaries.
                if (!File.Exists(_mSJceFileUrl))
                {
                    return;
                }

                var resourceInfo = new ResourceInfo();
                using (var oFile = File.OpenText(_mSJceFileUrl))
                {
                    var str = oFile.ReadToEnd();
                    // An empty file leaves resourceInfo at its defaults, which are non-null empty
                    // maps, so the check below still replaces the catalog with an empty one.
                    if (!string.IsNullOrEmpty(str))
                    {
                        // Bad Base64 or Jce data throws before any field is assigned; the catch
                        // below logs it and the current maps stay as they were.
                        JceInputStream jceInputStream = new JceInputStream(Convert.FromBase64String(str));
                        resourceInfo.ReadFrom(jceInputStream);
                    }

                    if (resourceInfo.mapResourceItemInfo != null)
                    {
                        lock (_mapResources)
                        {
                            _mapResources = resourceInfo.mapResourceItemInfo;
                        }

                        // Versions are taken only together with a loaded catalog and only when the
                        // stored version map is non-null.
                        if (_mapResources != null && _mapResources.Count >= 0 && resourceInfo.mapBizVersion != null)
                        {
                            lock (_mapBizVersion)
                            {
                                _mapBizVersion = resourceInfo.mapBizVersion;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.LogUtils.Error(nameof(ComResourceHelper), e.Message);
            }
        }

        private void SavePropertyListConfig()
        {
            try
            {
                // A fresh ResourceInfo starts with non-null empty maps, so both branches below
                // run; vResourceType is written as its empty default.
                var resourceInfo = new ResourceInfo();
                if (resourceInfo.mapBizVersion != null)
                {
                    lock (_mapBizVersion)
                    {
                        // The live dictionaries are assigned by reference, so serialization reads
                        // their contents as they are at that moment.
                        resourceInfo.mapBizVersion = _mapBizVersion;
                    }
                }

                if (resourceInfo.mapResourceItemInfo != null)
                {
                    lock (_mapResources)
                    {
                        resourceInfo.mapResourceItemInfo = _mapResources;
                    }
                }

                var jceInputStream = new JceOutputStream();
                resourceInfo.WriteTo(jceInputStream);
                // This mirrors ReadPropertyListConfig by turning the Jce bytes into Base64 text.
                var txt = Convert.ToBase64String(jceInputStream.toByteArray());
                var path = Path.Combine(FXService.Instance.AppConfigPath, @"ComResource\");
                // The folder is created first because File.CreateText fails when the ComResource
                // directory is missing.
                if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

                if (FXService.Instance.bDevEnv) { _mSJceFileUrl = Path.Combine(FXService.Instance.AppConfigPath, @"ComResource\ResourceListDev.config"); }

                // File.CreateText truncates any existing file, so each save replaces the whole
                // file content.
                using (var sw = File.CreateText(_mSJceFileUrl))
                {
                    sw.Write(txt);
                    sw.Flush();
                }
            }
            catch (Exception e)
            {
                Log.LogUtils.Error(nameof(ComResourceHelper), e.Message);
            }
        }

        /// <summary>
        /// The caller's dictionary becomes the stored map itself, so later SetMapBizVersionByType
        /// calls add entries into that same object.
        /// </summary>
        public void UpdateVersion(Dictionary<int, string> mapVersion)
        {
            _mapBizVersion = mapVersion;
        }

        /// <summary>
        /// Null or empty item sets are skipped. An unknown type adopts the incoming
        /// ConcurrentDictionary as its catalog and is not recorded as added. For a known type each
        /// item is upserted into both the catalog and the added map. Example: type 1 holds {a};
        /// incoming 1:{a',b} gives catalog {a',b} and added {a',b}; incoming 8:{c} with 8 unknown
        /// makes that dictionary catalog 8.
        /// </summary>
        public void UpdateResource(Dictionary<int, ConcurrentDictionary<string, ResourceItem>> mapResource)
        {
            try
            {
                lock (_mapResources)
                {
                    // A null mapResource throws here, and the catch logs it.
                    foreach (var resources in mapResource)
                    {
                        if (resources.Value is null || resources.Value.Count <= 0) { continue; }

                        if (!_mapResources.ContainsKey(resources.Key))
                        {
                            _mapResources.Add(resources.Key, resources.Value);
                            continue;
                        }

                        var itemDic = _mapResources[resources.Key];
                        Dictionary<string, ResourceItem> addItemDic;
                        if (!_mapAddResources.ContainsKey(resources.Key))
                        {
                            addItemDic = new Dictionary<string, ResourceItem>();
                            _mapAddResources.Add(resources.Key, addItemDic);
                        }
                        else
                        {
                            addItemDic = _mapAddResources[resources.Key];
                        }

                        foreach (var pairResource in resources.Value)
                        {
                            // The later value wins: a new key is added and an existing key is
                            // overwritten.
                            if (!itemDic.ContainsKey(pairResource.Key))
                            {
                                itemDic.TryAdd(pairResource.Key, pairResource.Value);
                            }
                            else
                            {
                                itemDic[pairResource.Key] = pairResource.Value;
                            }

                            if (!addItemDic.ContainsKey(pairResource.Key))
                            {
                                addItemDic.Add(pairResource.Key, pairResource.Value);
                            }
                            else
                            {
                                addItemDic[pairResource.Key] = pairResource.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogUtils.Error(nameof(ComResourceHelper), ex.Message);
            }
        }

        /// <summary>
        /// Removes one id from both the catalog and the added map of that type; an unknown type or
        /// id does nothing.
        /// </summary>
        public void DeleteResourceById(int iBizType, string vDeletedId)
        {
            try
            {
                lock (_mapResources)
                {
                    if (_mapResources.ContainsKey(iBizType))
                    {
                        var itemDic = _mapResources[iBizType];
                        if (itemDic.ContainsKey(vDeletedId))
                        {
                            itemDic.TryRemove(vDeletedId, out _);
                        }
                    }

                    if (_mapAddResources.ContainsKey(iBizType))
                    {
                        var itemDic = _mapAddResources[iBizType];
                        if (itemDic.ContainsKey(vDeletedId))
                        {
                            itemDic.Remove(vDeletedId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogUtils.Error(nameof(ComResourceHelper), ex.Message);
            }
        }

        /// <summary>
        /// Returns null for an unknown type, otherwise the live dictionary, so any change the
        /// caller makes alters the catalog.
        /// </summary>
        public ConcurrentDictionary<string, ResourceItem> GetAllResource(int iType)
        {
            ConcurrentDictionary<string, ResourceItem> resourceItems = null;
            lock (_mapResources)
            {
                if (_mapResources.ContainsKey(iType))
                {
                    resourceItems = _mapResources[iType];
                }
            }

            return resourceItems;
        }

        /// <summary>
        /// Holds items merged into types that already had a catalog. It is changed under the
        /// _mapResources lock and is not part of what SavePropertyListConfig writes.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, ResourceItem>> _mapAddResources =
            new Dictionary<int, Dictionary<string, ResourceItem>>();

        /// <summary>
        /// Returns the live added-items dictionary for the type, or null if none was recorded.
        /// </summary>
        public Dictionary<string, ResourceItem> GetAddResource(int iType)
        {
            Dictionary<string, ResourceItem> resourceItems = null;
            if (_mapAddResources.ContainsKey(iType))
            {
                resourceItems = _mapAddResources[iType];
            }

            return resourceItems;
        }

        public Dictionary<int, string> GetMapBizVersion()
        {
            // A copy, so the caller can change or iterate it without touching the stored map.
            return new Dictionary<int, string>(_mapBizVersion);
        }

        /// <summary>
        /// Only the keys of mapType are used. Existing types keep their version and new ones get
        /// "". Example: stored {1:"v3"} with mapType {1:0, 8:5} becomes {1:"v3", 8:""}.
        /// </summary>
        public void SetMapBizVersionByType(Dictionary<int, int> mapType)
        {
            try
            {
                if (mapType is null)
                {
                    return;
                }

                lock (_mapBizVersion)
                {
                    foreach (var iType in mapType.Keys)
                    {
                        if (!_mapBizVersion.ContainsKey(iType))
                        {
                            _mapBizVersion.Add(iType, "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogUtils.Error(nameof(ComResourceHelper), ex.Message);
            }
        }
    }
}
