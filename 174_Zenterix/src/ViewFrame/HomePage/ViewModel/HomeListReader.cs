using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenterix.ViewFrame.HomePage.Model;

namespace Zenterix.ViewFrame.HomePage.ViewModel
{
    /// <summary>
    /// Reads MainViewModel's answers into its groups and cards; kept apart from MainViewModel,
    /// whose sizes are WPF types.
    /// </summary>
    internal static class HomeListReader
    {
        internal static void FillGroups(GetAllCategoryGameRsp rsp, params GameItemGroup[] vGroups)
        {
            var games = rsp.tAllGameMd5Info?.tMapGameFixInfo?.mGameFixInfo;
            for (int i = 0; i < vGroups.Length && i < rsp.vCategoryInfo.Count; i++)
            {
                var category = rsp.vCategoryInfo[i];
                GameItemGroup group = vGroups[i];
                group.iGroupId = category.iCategoryId;
                group.sGameName = category.sCategoryName;
                group.vHotLiveItems.Clear();
                if (category.vCategoryGameList == null)
                {
                    continue;
                }
                foreach (var game in category.vCategoryGameList)
                {
                    // A game is shown only with its entry (its name) in the answer's game map.
                    GameFixInfo info;
                    if (games != null && games.TryGetValue(game.iGameId, out info))
                    {
                        group.vHotLiveItems.Add(new GameItem { IGroupId = category.iCategoryId, iGameID = game.iGameId, sGameName = info.sGameFullName });
                    }
                }
                if (group.vHotLiveItems.Count > 0)
                {
                    group.iCurHotGameId = group.vHotLiveItems[0].iGameID;
                }
            }
        }

        /// <summary>
        /// Live items (content type 1) of a list answer as cards; the room ids come from the
        /// item's action query, the badges from its corner marks.
        /// </summary>
        internal static ObservableCollection<GameInfoInClassItem> ToLiveItems(UserRecListRsp rsp, int iGameId)
        {
            var vLives = new ObservableCollection<GameInfoInClassItem>();
            if (rsp.vItems == null)
            {
                return vLives;
            }
            foreach (var item in rsp.vItems)
            {
                if (item == null || item.iContentType != 1)
                {
                    continue;
                }
                GameInfoInClassItem live = new GameInfoInClassItem();
                live.iGameid = iGameId;
                live.sVideoCaptureUrl = item.sCoverUrl ?? "";
                live.sLiveDesc = (item.sTitle ?? "").Replace("\r\n", " ").Replace("\n", " ");
                live.sAvatarUrl = item.sAvatar ?? "";
                live.sNick = item.sNickName ?? "";
                int iQuery = (item.sAction ?? "").IndexOf('?');
                if (iQuery >= 0)
                {
                    foreach (string sPair in item.sAction.Substring(iQuery + 1).Split('&'))
                    {
                        string[] kv = sPair.Split('=');
                        long lValue;
                        if (kv.Length != 2 || !long.TryParse(kv[1], out lValue))
                        {
                            continue;
                        }
                        if (kv[0] == "channelid") live.lChannelId = lValue;
                        else if (kv[0] == "subid") live.lSubchannel = lValue;
                        else if (kv[0] == "liveuid") live.lUid = lValue;
                    }
                }
                if (item.vCornerMarks != null)
                {
                    foreach (var mark in item.vCornerMarks)
                    {
                        if (mark == null || mark.sText == null)
                        {
                            continue;
                        }
                        // iPos is the badge slot: 4 the audience count, 2 the right-top and 1 the left-top corner.
                        if (mark.iPos == 4)
                        {
                            live.sAudienceCount = mark.sText;
                        }
                        else if (mark.iPos == 2)
                        {
                            if (mark.sText.Contains("蓝光"))
                            {
                                live.sBlueLight = mark.sText;
                            }
                            else
                            {
                                live.sRightTopNormal = mark.sText;
                            }
                        }
                        else if (mark.iPos == 1)
                        {
                            live.sLeftTopNormal = mark.sText;
                        }
                    }
                }
                vLives.Add(live);
            }
            return vLives;
        }

        /// <summary>
        /// Reads at most 20 entries of data.hotLivedataLs; null unless status is "200".
        /// </summary>
        internal static ObservableCollection<GameInfoInClassItem> ParseMatchLives(string sResponse)
        {
            try
            {
                if (string.IsNullOrEmpty(sResponse))
                {
                    return null;
                }
                JObject jsRetObj = (JObject)JsonConvert.DeserializeObject(sResponse);
                if (jsRetObj == null || (string)jsRetObj["status"] != "200")
                {
                    return null;
                }
                JToken data = jsRetObj["data"];
                JArray arr = (data == null ? null : data["hotLivedataLs"]) as JArray;
                var vLives = new ObservableCollection<GameInfoInClassItem>();
                if (arr == null)
                {
                    return vLives;
                }
                foreach (JToken item in arr)
                {
                    if (vLives.Count >= 20)
                    {
                        break;
                    }
                    GameInfoInClassItem live = new GameInfoInClassItem();
                    live.sAvatarUrl = (string)item["avatar180"] ?? "";
                    live.sNick = (string)item["nick"] ?? "";
                    live.sAudienceCount = (string)item["totalCount"] ?? "";
                    live.sLiveDesc = (string)item["introduction"] ?? "";
                    long lValue;
                    if (long.TryParse((string)item["uid"], out lValue)) live.lUid = lValue;
                    if (long.TryParse((string)item["channel"], out lValue)) live.lChannelId = lValue;
                    if (long.TryParse((string)item["liveChannel"], out lValue)) live.lSubchannel = lValue;
                    vLives.Add(live);
                }
                return vLives;
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
