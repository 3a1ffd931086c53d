/*
 * Keeps one process-wide cache of game-list responses, keyed first by tag id and then by page
 * number, reached through the lazily created Instance. AddGameListRsp stores or overwrites the
 * entry for a tag and page. GetGameListRsp returns that entry, or null when either key is missing.
 * Both lock the outer map, and that lock also covers the inner per-tag dictionaries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Zenterix.GameCenter.Helpers
{
	public class DataCacheHelper
	{
		public static DataCacheHelper Instance => Lazy.Value;
		public void AddGameListRsp(long tagId, int pageNum, GameRecommend.GetPcAllGameListRsp rsp)
		{
			lock (_gameListRspMap)
			{
				if (_gameListRspMap.ContainsKey(tagId))
				{
					var dic = _gameListRspMap[tagId];
					if (dic.ContainsKey(pageNum))
					{
						dic[pageNum] = rsp;
					}
					else
					{
						dic.Add(pageNum, rsp);
					}

					_gameListRspMap[tagId] = dic;
				}
				else
				{
					var pageNumRap = new Dictionary<int, GameRecommend.GetPcAllGameListRsp> {{pageNum, rsp}};
					_gameListRspMap.TryAdd(tagId, pageNumRap);
				}
			}
		}

		public GameRecommend.GetPcAllGameListRsp GetGameListRsp(long tagId, int pageNum)
		{
			lock (_gameListRspMap)
			{
				if (_gameListRspMap.ContainsKey(tagId))
				{
					var dic = _gameListRspMap[tagId];
					if (dic.ContainsKey(pageNum))
					{
						// A null stored by AddGameListRsp is returned here and looks the same as a
						// miss.
						return dic[pageNum];

					}
				}
			}
			return null;
		}

		#region field
		private readonly Dictionary<long, Dictionary<int,GameRecommend.GetPcAllGameListRsp>> _gameListRspMap = new Dictionary<long, Dictionary<int,GameRecommend.GetPcAllGameListRsp>>();
		private static readonly Lazy<DataCacheHelper> Lazy = new Lazy<DataCacheHelper>(() => new DataCacheHelper());
		#endregion
	}
}
