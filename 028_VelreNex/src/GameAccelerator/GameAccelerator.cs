/*
 * Defines three Jce-encoded message structs. Two carry strings, and one wraps another struct
 * together with an int mode. A popup struct carries text, a game id and three int timings. As
 * elsewhere, WriteTo and ReadFrom use the same fixed tags, and no state is shared between the
 * types.
 */
using System;

using Wup;
using Wup.Jce;
using System.Text.Json.Serialization;

namespace VelreNex.GameAccelerator
{
    /// <summary>
    /// A single URL string on tag 0 that starts empty.
    /// </summary>
    public class ZalneLin : JceStruct
    {
        public string Url { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.Url = _is.Read(this.Url, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Url, 0, true);

        }

    }

    public class OpenGameTool : JceStruct
    {
        public string id { get; set; } = "";
        public string context { get; set; } = "";
        public string path { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.id = _is.Read(this.id, 0, false);
            this.context = _is.Read(this.context, 1, false);
            this.path = _is.Read(this.path, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.id, 0, true);
            _os.Write(this.context, 1, true);
            _os.Write(this.path, 2, true);

        }

    }

    public class OpenNewGameTool : JceStruct
    {
        public int openType { get; set; } = -1;//-1 主界面，0 打开活动Url，1拉起游戏工具,2-更多界面,3-直播页面
        /// <summary>
        /// A nested OpenGameTool on tag 1. It has no initializer, so it stays null until it is set
        /// or read.
        /// </summary>
        public OpenGameTool gameToolInfo { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.openType = _is.Read(this.openType, 0, false);
            this.gameToolInfo = (OpenGameTool)_is.Read(this.gameToolInfo, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.openType, 0);
            // The cast to JceStruct picks the overload that writes the nested struct.
            _os.Write((JceStruct)this.gameToolInfo, 1);

        }

    }

    public class ShowNotifyPopup : JceStruct
    {
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public string Action { get; set; } = "";
        public long GameId { get; set; } = 0;
        public string GameName { get; set; } = "";
        public int RewardTime { get; set; } = 1 * 60 * 60;// 获得奖励赛道时长
        public int PopupCdTime { get; set; } = 5 * 60; // 弹窗发生时间间隔
        public int PopupExpireTime { get; set; } = 30 * 60; // 游戏赛道失效时长

        /// <summary>
        /// Unlike the other types, this one reads every tag with the required flag set. The
        /// defaults of 3600, 300 and 1800 (1*60*60, 5*60 and 30*60) therefore only cover instances
        /// built in code.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.Title = _is.Read(this.Title, 0, true);
            this.Content = _is.Read(this.Content, 1, true);
            this.Action = _is.Read(this.Action, 2, true);
            this.GameId = _is.Read(this.GameId, 3, true);
            this.GameName = _is.Read(this.GameName, 4, true);
            this.RewardTime = _is.Read(this.RewardTime, 5, true);
            this.PopupCdTime = _is.Read(this.PopupCdTime, 6, true);
            this.PopupExpireTime = _is.Read(this.PopupExpireTime, 7, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Title, 0, true);
            _os.Write(this.Content, 1, true);
            _os.Write(this.Action, 2, true);
            // GameId, RewardTime, PopupCdTime and PopupExpireTime go out as numbers on tags 3, 5,
            // 6 and 7; the strings fill the remaining tags.
            _os.Write(this.GameId, 3);
            _os.Write(this.GameName, 4, true);
            _os.Write(this.RewardTime, 5);
            _os.Write(this.PopupCdTime, 6);
            _os.Write(this.PopupExpireTime, 7);

        }

    }


}
