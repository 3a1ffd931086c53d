/*
 * Holds one related game's card data: id, name, icon URL, description, tag list and apk info
 * string, as JCE tags 0 to 5. Unlike the optional-tag structs beside it, ReadFrom marks every tag
 * as required, so a message missing any of the six fails to decode.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    public class GameRelatedInfo : JceStruct
    {
        /// <summary>
        /// 游戏Id
        /// </summary>
        public long GameId { get; set; }

        /// <summary>
        /// 游戏名
        /// </summary>
        public string GameName { get; set; } = "";

        /// <summary>
        /// 游戏图片Url
        /// </summary>
        public string GameIcon { get; set; } = "";

        /// <summary>
        /// 游戏描述 
        /// </summary>
        public string GameDesc { get; set; } = "";

        /// <summary>
        /// 游戏标签
        /// </summary>
        public List<string> GameTags { get; set; }

        /// <summary>
        /// 游戏apk信息，详情看ApkInfo结构，用于启动app
        /// </summary>
        public string ApkInfo { get; set; } = "";

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            GameId = _is.Read(GameId, 0, true);
            GameName = _is.Read(GameName, 1, true);
            GameIcon = _is.Read(GameIcon, 2, true);
            GameDesc = _is.Read(GameDesc, 3, true);
            // GameTags has no initializer and is null on a new instance; the current value is
            // passed as the read's prototype and the result is cast back to a list.
            GameTags = (List<string>)_is.Read(GameTags, 4, true);
            ApkInfo = _is.Read(ApkInfo, 5, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameId, 0);
            _os.Write(GameName, 1);
            _os.Write(GameIcon, 2);
            _os.Write(GameDesc, 3);
            _os.Write(GameTags, 4);
            _os.Write(ApkInfo, 5);
        }
        #endregion
    }
}
