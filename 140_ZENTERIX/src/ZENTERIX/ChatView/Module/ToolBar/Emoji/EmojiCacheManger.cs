/*
 * Keeps process-wide lookup tables that turn emoji ids and escape strings into image cache keys,
 * and meme ids into prices. SetEmojiCache takes one EmojiItem and, by its eType, feeds the
 * per-kind setters. Image keys come from EmojiKeyToImage.GetEmojiLocalCacheKey, applied to the
 * item's URL. The small-emoji and BigV2 id lookups work in two steps: first id to escape or name,
 * then escape or name to image key, taking the two locks in that order. Each table locks on itself
 * except the length-bucketed escape table, which is replaced when it grows and so locks on
 * vEscapeCacheLock. Every Set, Get and Post method catches all exceptions and then returns null,
 * -1 or nothing.
 */
using Zenterix.ChatView.Converter;
using BelvaTra.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class EmojiCacheManger
    {
        /// <summary>
        /// The constructor is public, so further instances can exist. They share the static tables,
        /// but each gets its own id-to-MD5 table, because that table is an instance field.
        /// </summary>
        public EmojiCacheManger() { }
        /// <summary>
        /// Lazy in its default mode runs the factory only once, even when several threads ask for
        /// Instance at the same time.
        /// </summary>
        private static readonly Lazy<EmojiCacheManger> lazy = new Lazy<EmojiCacheManger>(() => new EmojiCacheManger());

        public static EmojiCacheManger Instance => lazy.Value;

        #region 小表情缓存

        /// <summary>
        /// 按表情类型设置表情缓存
        /// </summary>
        public void SetEmojiCache(EmojiItem item)
        {
            // A null item throws at item.eType and is swallowed here, so nothing is cached for it.
            try
            {
                switch (item.eType)
                {
                    // Small items are cached only when their escape is non-empty. They then go
                    // into three tables: id to URL hash, escape to image key, and id to escape.
                    case EmojiType.Small:

                        if (!string.IsNullOrEmpty(item.sEmoji))
                        {
                            SetEmojiIdToUrlMd5Cache(item.sEmojiId, item.sEmojiUrl);
                            SetSmallEmojiEscapeLengthToImageKeyCache(item.sEmoji, item.sEmojiUrl);
                            SetSmallEmojiIdToEscapeCache(item.sEmojiId, item.sEmoji);
                        }

                        break;
                    // Big items are stored with no empty check. The URL is kept as it is, and
                    // image keys are built per frame only when looked up.
                    case EmojiType.Big:
                        SetDynamicEmojiIdToUrlCache(item.sEmojiId, item.sEmojiUrl);
                        break;
                    case EmojiType.Meme:
                        // Items with iType 2 or 0 get an image key. Any other iType stores no
                        // image key, yet its price below is still recorded.
                        if (item.iType == 2)
                        {
                            if (!string.IsNullOrEmpty(item.sEmojiId) && !string.IsNullOrEmpty((item.sEmojiUrl)))
                            {
                                SetMemeIDToImageKeyCache(item.sEmojiId, item.sEmojiUrl);
                            }
                        }
                        else if (item.iType == 0)
                        {
                            if (!string.IsNullOrEmpty(item.sEmojiId) && !string.IsNullOrEmpty((item.sEmojiUrl)))
                            {
                                SetMemeIDToImageKeyCache(item.sEmojiId, item.sEmojiUrl);
                            }
                        }
                        // Runs for every Meme item whatever its iType or URL, so an item with an
                        // empty id still gets a price entry.
                        SetMemeIDToPriceMapCache(item.sEmojiId, item.iPrice);
                        break;
                    case EmojiType.BigV2:
                        // BigV2 needs both a name and a URL. Both BigV2 setters strip surrounding
                        // brackets, so later lookups must use the bare name.
                        if (!string.IsNullOrEmpty(item.sName) && !string.IsNullOrEmpty((item.sEmojiUrl)))
                        {
                            SetEmojiIdToUrlMd5Cache(item.sEmojiId, item.sEmojiUrl);
                            SetBigEmojiV2EscapeToImageKeyCache(item.sName, item.sEmojiUrl);
                            SetBigEmojiV2IdToEscapeCache(item.sEmojiId, item.sName);
                        }
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        #region 获取小表情emojid与md5的字典

        /// <summary>
        /// 小表情id与md5值的对应关系字典，由于小表情被共用 所以不会重复推送
        /// </summary>
        private Dictionary<string, string> vDictIdToMD5Cache = new Dictionary<string, string>();

        /// <summary>
        /// Maps an id to StringTools.GetStringMD5 of its URL. A repeated id overwrites the earlier
        /// hash, and an empty id or URL stores nothing.
        /// </summary>
        public void SetEmojiIdToUrlMd5Cache(string sId, string sUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(sId) || string.IsNullOrEmpty(sUrl))
                    return;

                var md5value = StringTools.GetStringMD5(ref sUrl);

                lock (vDictIdToMD5Cache)
                {
                    if (vDictIdToMD5Cache.ContainsKey(sId))
                    {
                        vDictIdToMD5Cache[sId] = md5value;
                    }
                    else
                    {
                        vDictIdToMD5Cache.Add(sId, md5value);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 获取小表情的ID md5的字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetDictSmallEmojiIdToUrlMd5()
        {
            try
            {
                lock (vDictIdToMD5Cache)
                {
                    // The lock is released on return, so the caller gets the same dictionary
                    // object that later calls to SetEmojiIdToUrlMd5Cache keep changing.
                    return vDictIdToMD5Cache;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region 获取小表情转义字符映像缓存
        /// <summary>
        /// 重新构造逻辑
        /// 使用转义字符的长度作为key将转义字符分离到不同级字典中再根据转义字符匹配找到指定的映像名称
        /// </summary>
        private static Dictionary<int, Dictionary<string, string>> vDictIntToEscapeToImageKeyhCache = new Dictionary<int, Dictionary<string, string>>();
        // The table above is swapped for a reordered copy, so it cannot serve as its own lock.
        private static readonly object vEscapeCacheLock = new object();

        /// <summary>
        /// 小表情设置字符转义缓存
        /// </summary>
        /// <param name="sEscape"></param>
        /// <param name="url"></param>
        public void SetSmallEmojiEscapeLengthToImageKeyCache(string sEscape, string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                    return;

                // If GetEmojiLocalCacheKey gives no key, the escape is not registered at all.
                string _sKey = EmojiKeyToImage.Instance.GetEmojiLocalCacheKey(EmojiType.Small, url, "");

                if (string.IsNullOrEmpty(_sKey))
                    return;

                // A null escape throws at Length inside this block and is swallowed, leaving the
                // tables unchanged. An empty escape is accepted and goes into the length-0 bucket.
                lock (vEscapeCacheLock)
                {
                    // 找到当前长度的字典，如果没找到则说明没有此长度的key，则添加
                    if (!vDictIntToEscapeToImageKeyhCache.ContainsKey(sEscape.Length))
                    {
                        // Example: with buckets 3 and 1 present, adding a length-2 escape first
                        // appends bucket 2, then the rebuild fills a new dictionary in the order
                        // 3, 2, 1. The field is pointed at that new dictionary, and the inner
                        // bucket dictionaries are carried over by reference.
                        vDictIntToEscapeToImageKeyhCache.Add(sEscape.Length, new Dictionary<string, string>());

                        // 添加完成之后我们需要重新根据Length 字符串长度进行排序
                        vDictIntToEscapeToImageKeyhCache = vDictIntToEscapeToImageKeyhCache.OrderByDescending(o => o.Key).ToDictionary(o => o.Key, o => o.Value);
                    }

                    // Within a bucket, the last URL registered for an escape wins.
                    if (!vDictIntToEscapeToImageKeyhCache[sEscape.Length].ContainsKey(sEscape))
                    {
                        vDictIntToEscapeToImageKeyhCache[sEscape.Length].Add(sEscape, _sKey);
                    }
                    else
                    {
                        vDictIntToEscapeToImageKeyhCache[sEscape.Length][sEscape] = _sKey;
                    }

                }


            }
            catch (Exception)
            {

            }
        }

        #endregion
        #region 获取小表情ID与转义字符的映像关系缓存,使用ID查找转义字符，后续由转义字符查找转义集中的映象
        private static Dictionary<string, string> vDictIdToEscapeCache = new Dictionary<string, string>();

        /// <summary>
        /// Maps an id to its escape. The last write wins, and an empty id or escape stores nothing.
        /// </summary>
        public void SetSmallEmojiIdToEscapeCache(string id, string escape)
        {
            try
            {
                if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(escape))
                    return;

                lock (vDictIdToEscapeCache)
                {
                    if (vDictIdToEscapeCache.ContainsKey(id))
                    {
                        vDictIdToEscapeCache[id] = escape;
                    }
                    else
                    {
                        vDictIdToEscapeCache.Add(id, escape);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 获取小表情映像
        /// <summary>
        /// 通过小表情的转义字符获取小表情的映像
        /// </summary>
        /// <param name="sEscape"></param>
        /// <returns></returns>
        public string GetSmallEmojiIamgeKeyByEscape(string sEscape)
        {
            try
            {
                lock (vEscapeCacheLock)
                {
                    // Looks only in the bucket for the escape's length, then matches exactly; for
                    // example, a 4-character escape is compared only with 4-character keys. An
                    // unknown escape gives null, and a null escape throws at Length and also ends
                    // in null.
                    if (vDictIntToEscapeToImageKeyhCache.ContainsKey(sEscape.Length))
                    {
                        if (vDictIntToEscapeToImageKeyhCache[sEscape.Length].ContainsKey(sEscape))
                        {
                            return vDictIntToEscapeToImageKeyhCache[sEscape.Length][sEscape];
                        }
                    }
                }

            }
            catch (Exception)
            {

            }

            return null;
        }

        public string GetSmallEmojiImageKeyByEmojiID(string sId)
        {
            try
            {
                lock (vDictIdToEscapeCache)
                {
                    if (vDictIdToEscapeCache.ContainsKey(sId))
                    {
                        // Keeps the id lock held while GetSmallEmojiIamgeKeyByEscape takes
                        // vEscapeCacheLock. A null id throws in ContainsKey and ends in null.
                        return GetSmallEmojiIamgeKeyByEscape(vDictIdToEscapeCache[sId]);
                    }
                }
            }
            catch (Exception)
            {

            }


            return null;
        }

        #endregion

        #region 小表情发送到C++的字典
        /// <summary>
        /// 发送小表情的转义字符->映像的map到C++
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Dictionary<string, string>> GetIntToEscapeToImageKeyDict()
        {
            try
            {
                lock (vEscapeCacheLock)
                {
                    // Returns the object the field holds right now. Once a new length bucket is
                    // added, the field points to a rebuilt dictionary. An earlier returned
                    // reference then does not see the new bucket, though it still shares the
                    // existing inner dictionaries.
                    return vDictIntToEscapeToImageKeyhCache;
                }
            }
            catch
            {
                return null;
            }
        }

        #endregion
        #endregion

        #region 动态表情缓存

        /// <summary>
        /// 动态表情的key为EmojiType.EMT_BIG,取URL的MD5为key
        /// </summary>
        public static Dictionary<string, string> vDictDynamicEmojiIdToUrlCache = new Dictionary<string, string>();
        /// <summary>
        /// For each stored URL value, maps a frame index string to its image key. It is filled on
        /// demand by GetDynamicEmojiImageKeyByEmojiID, not by any setter.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> vDictUrlIndexToImageKey = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 将动态的emojiID与URL之间的映射保存起来
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="url"></param>
        public void SetDynamicEmojiIdToUrlCache(string sId, string url)
        {
            try
            {
                // There is no empty check here, so an empty id or URL is stored. A null id throws
                // and is swallowed.
                lock (vDictDynamicEmojiIdToUrlCache)
                {
                    if (vDictDynamicEmojiIdToUrlCache.ContainsKey(sId))
                    {
                        vDictDynamicEmojiIdToUrlCache[sId] = url;
                    }
                    else
                    {
                        vDictDynamicEmojiIdToUrlCache.Add(sId, url);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 通过emojiID与上一帧的index获取动画的特效的imageKey
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="sIndex"></param>
        /// <returns></returns>
        public string GetDynamicEmojiImageKeyByEmojiID(string sId, string sIndex)
        {
            try
            {
                // Only an empty id is rejected here. A null id reaches ContainsKey, throws, and
                // ends in null.
                if (sId == "")
                    return null;

                string strMD5 = "";
                lock (vDictDynamicEmojiIdToUrlCache)
                {
                    if (!vDictDynamicEmojiIdToUrlCache.ContainsKey(sId))
                        return null;

                    // strMD5 holds whatever SetDynamicEmojiIdToUrlCache stored for the id, which
                    // is the item's URL when it came through SetEmojiCache. It is passed below as
                    // the second argument of GetEmojiLocalCacheKey.
                    strMD5 = vDictDynamicEmojiIdToUrlCache[sId];
                }

                //保存下载时缓存的所有的Key
                lock (vDictUrlIndexToImageKey)
                {
                    // The id lock is already released before this lock is taken. Results are
                    // memoized per stored value and index: the first call builds the key and
                    // caches it, even if it is null or empty, and later calls return the cached
                    // value. Example: id A with index "3" computes once, and a second call with
                    // "3" reads it back.
                    if (vDictUrlIndexToImageKey.ContainsKey(strMD5) == true && vDictUrlIndexToImageKey[strMD5].ContainsKey(sIndex) == true)
                    {
                        return vDictUrlIndexToImageKey[strMD5][sIndex];
                    }
                    else
                    {
                        if (!vDictUrlIndexToImageKey.ContainsKey(strMD5))
                            vDictUrlIndexToImageKey.Add(strMD5, new Dictionary<string, string>());

                        //特效ID，特效路径，帧序号
                        string strKey = Zenterix.ChatView.Converter.EmojiKeyToImage.Instance.GetEmojiLocalCacheKey(EmojiType.Big, strMD5, sIndex);

                        vDictUrlIndexToImageKey[strMD5][sIndex] = strKey;
                        return strKey;
                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }
        #endregion
        #region 大表情V2缓存
        /// <summary>
        /// 大表情V2的key为EmojiType.BigV2,
        /// </summary>
        private static Dictionary<string, string> vDictBigEmojiV2IdToNameCache = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the bracket-stripped name, so GetBigEmojiV2ImageKeyByName has to be called with
        /// the bare name.
        /// </summary>
        private static Dictionary<string, string> vDictBigEmojiV2NameToImageKeyCache = new Dictionary<string, string>();

        /// <summary>
        /// 将大表情V2的emojiID与转义字符之间的映射保存起来
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public void SetBigEmojiV2IdToEscapeCache(string id, string name)
        {
            try
            {
                if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
                    return;

                // 判断是否有首位[]，若有则去掉首尾格式
                if (name.StartsWith('[') && name.EndsWith(']'))
                    name = name.TrimStart('[').TrimEnd(']');


                // TrimStart and TrimEnd remove every leading '[' and trailing ']': "[smile]"
                // becomes "smile" and "[[a]]" becomes "a". "[a" is left unchanged because both
                // ends must match. The last write for an id wins.
                lock (vDictBigEmojiV2IdToNameCache)
                {
                    if (vDictBigEmojiV2IdToNameCache.ContainsKey(id))
                    {
                        vDictBigEmojiV2IdToNameCache[id] = name;
                    }
                    else
                    {
                        vDictBigEmojiV2IdToNameCache.Add(id, name);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 将大表情V2的转义字符与映像名称之间的映射保存起来
        /// </summary>
        /// <param name="escape"></param>
        /// <param name="url"></param>
        public void SetBigEmojiV2EscapeToImageKeyCache(string escape, string url)
        {
            // A null escape throws at StartsWith and is swallowed. The bracket stripping matches
            // SetBigEmojiV2IdToEscapeCache, so both tables use the same bare name. The URL is not
            // checked here; only an empty key from GetEmojiLocalCacheKey stops the write.
            try
            {
                // 判断是否有首位[]，若有则去掉首尾格式
                if (escape.StartsWith('[') && escape.EndsWith(']'))
                    escape = escape.TrimStart('[').TrimEnd(']');

                //获取缓存键 组合命名 emojiKey(type+md5（url）+index)
                string strKey = Zenterix.ChatView.Converter.EmojiKeyToImage.Instance.GetEmojiLocalCacheKey(EmojiType.BigV2, url, "");

                if (string.IsNullOrEmpty(strKey))
                    return;

                lock (vDictBigEmojiV2NameToImageKeyCache)
                {
                    if (!vDictBigEmojiV2NameToImageKeyCache.ContainsKey(escape))
                    {
                        vDictBigEmojiV2NameToImageKeyCache.Add(escape, strKey);
                    }
                    else
                    {
                        vDictBigEmojiV2NameToImageKeyCache[escape] = strKey;
                    }

                }


            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 通过表情的转义字符获取表情的映像
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetBigEmojiV2ImageKeyByName(string name)
        {
            try
            {
                lock (vDictBigEmojiV2NameToImageKeyCache)
                {
                    // No stripping is done here, so "[smile]" misses when "smile" was stored. A
                    // null name passes the "" test, throws in ContainsKey, and ends in null.
                    if (name != "" && vDictBigEmojiV2NameToImageKeyCache.ContainsKey(name))
                    {
                        return vDictBigEmojiV2NameToImageKeyCache[name];
                    }
                }
            }
            catch (Exception)
            {

            }


            return null;
        }

        /// <summary>
        /// 通过emojiID获取emoji动画的特效的imageKey
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetBigEmojiV2ImageKeyById(string id)
        {
            try
            {
                lock (vDictBigEmojiV2IdToNameCache)
                {
                    if (vDictBigEmojiV2IdToNameCache.ContainsKey(id))
                    {
                        string name = vDictBigEmojiV2IdToNameCache[id];

                        // Calls with the IdToName lock still held, then takes the NameToImageKey
                        // lock. The stored name is already free of brackets.
                        return GetBigEmojiV2ImageKeyByName(name);
                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// 获取大表情V2的转义字符->映像的map到C++
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetDictBigEmojiV2NameToImageKey()
        {
            try
            {
                lock (vDictBigEmojiV2NameToImageKeyCache)
                {
                    // Returns the live dictionary object, not a snapshot, after the lock is
                    // released.
                    return vDictBigEmojiV2NameToImageKeyCache;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 图片表情缓存
        private static Dictionary<string, string> vDictMemeIdToImageKey = new Dictionary<string, string>();//保存图片表情（钻石表情）缓存

        private static Dictionary<string, int> vDictMemeIdToPrice = new Dictionary<string, int>();//保存图片表情（钻石表情）价格缓存

        /// <summary>
        /// 存储ImageKey
        /// </summary>
        /// <param name="MemeId"></param>
        /// <param name="sUrl"></param>
        public void SetMemeIDToImageKeyCache(string MemeId, string sUrl)
        {
            try
            {
                string _sKey = "";
                // An empty URL leaves _sKey empty, so nothing is stored. A null MemeId throws in
                // ContainsKey and is swallowed.
                if (!string.IsNullOrEmpty(sUrl))
                {
                    _sKey = Zenterix.ChatView.Converter.EmojiKeyToImage.Instance.GetEmojiLocalCacheKey(EmojiType.Meme, sUrl, "");
                }
                if (string.IsNullOrEmpty(_sKey))
                    return;

                lock (vDictMemeIdToImageKey)
                {
                    if (!vDictMemeIdToImageKey.ContainsKey(MemeId))
                    {
                        vDictMemeIdToImageKey.Add(MemeId, _sKey);
                    }
                    else
                    {
                        vDictMemeIdToImageKey[MemeId] = _sKey;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 通过图片表情的ID获取映像名称
        /// </summary>
        /// <param name="MemeId"></param>
        /// <returns></returns>
        public string GetMemeImageKeyById(string MemeId)
        {
            try
            {
                lock (vDictMemeIdToImageKey)
                {
                    // An empty id, an unknown id, or a null id (through the swallowed exception)
                    // all give null.
                    if (MemeId != "" && vDictMemeIdToImageKey.ContainsKey(MemeId))
                    {
                        return vDictMemeIdToImageKey[MemeId];
                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// 获取图片的价格
        /// </summary>
        /// <param name="MemeId"></param>
        /// <returns></returns>
        public int GetMemePrice(string MemeId)
        {
            try
            {
                lock (vDictMemeIdToPrice)
                {
                    if (MemeId != "" && vDictMemeIdToPrice.ContainsKey(MemeId))
                    {
                        return vDictMemeIdToPrice[MemeId];
                    }
                }
            }
            catch
            {

            }

            // -1 is returned for an empty or unknown id, and when the lookup throws.
            return -1;
        }

        /// <summary>
        /// 存储图片价价格
        /// </summary>
        /// <param name="memeId"></param>
        /// <param name="price"></param>
        public void SetMemeIDToPriceMapCache(string memeId, int price)
        {
            try
            {
                lock (vDictMemeIdToPrice)
                {
                    // Any non-null id is stored, including an empty one, and the last write wins.
                    if (!vDictMemeIdToPrice.ContainsKey(memeId))
                    {
                        vDictMemeIdToPrice.Add(memeId, price);
                    }
                    else
                    {
                        vDictMemeIdToPrice[memeId] = price;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// C++获取图片表情
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetDictMemeIdToImageKey()
        {
            try
            {
                lock (vDictMemeIdToImageKey)
                {
                    // Hands out the dictionary object itself once the lock is released.
                    return vDictMemeIdToImageKey;
                }
            }
            catch
            {
                return null;
            }
        }

        public Dictionary<string, int> GetDictMemeIdToPrice()
        {
            try
            {
                lock (vDictMemeIdToPrice)
                {
                    // Hands out the dictionary object itself, the same one
                    // SetMemeIDToPriceMapCache updates.
                    return vDictMemeIdToPrice;
                }
            }
            catch
            {

            }

            return null;
        }

        public void PostMemeDicts()
        {
            try
            {
                // Bundles the meme image-key table and the price table into one MemeDictInfo and
                // passes it to ChatViewVM.Instance.NotifyMemeDict. If either getter fails, null
                // goes in for that table.
                VelreNex.WelriVo.MemeDictInfo o = new VelreNex.WelriVo.MemeDictInfo();
                o.vIdToLocalPath = GetDictMemeIdToImageKey();
                o.vIdToPrice = GetDictMemeIdToPrice();
                Zenterix.ChatView.ViewModel.ChatViewVM.Instance.NotifyMemeDict(o);
            }
            catch
            {

            }

        }
        #endregion
    }
}
