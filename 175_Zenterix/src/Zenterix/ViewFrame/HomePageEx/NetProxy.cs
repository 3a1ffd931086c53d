// Stands in for the web API client that CustomLiveTagViewModel.GameListPaging asks for the game list of a tag
// (NetProxy._webApiRequest.GetGameListTagData). Neither the client nor the address of its server is in
// the code, so the request goes nowhere: it answers with no list, which the caller ignores.
using System;
using System.Collections.Generic;

namespace Zenterix.ViewFrame.HomePageEx
{
    public static class NetProxy
    {
        public static readonly WebApiRequest _webApiRequest = new WebApiRequest();
    }

    public class WebApiRequest
    {
        public void GetGameListTagData(int iTagId, Action<string, GameListTagRsp> actCallback)
        {
            actCallback?.Invoke(null, null);
        }
    }

    /// <summary>
    /// The answer as the caller reads it: cid "1" marks a good answer; each game of data.datas has its
    /// id, name, order and whether the user picked it (bIsSelect 1).
    /// </summary>
    public class GameListTagRsp
    {
        public string cid { get; set; }
        public GameListTagData data { get; set; }
    }

    public class GameListTagData
    {
        public List<GameListTagItem> datas { get; set; }
    }

    public class GameListTagItem
    {
        public int cid { get; set; }
        public string gameFullName { get; set; }
        public int iOrderSort { get; set; }
        public int bIsSelect { get; set; }
    }
}
