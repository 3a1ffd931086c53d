using System.Diagnostics.CodeAnalysis;

namespace Zenterix.Association.Model
{
    /// <summary>
    /// IsAdd is an int code rather than a bool: 1 means add and 2 means delete. It defaults to 1,
    /// so a new instance describes an add.
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
      Justification = "remove")]
    internal class EditAssoModel
    {
        /// <summary>
        /// 目标用户UID
        /// </summary>
        public long TarUid { get; set; }

        /// <summary>
        /// 桌面下标
        /// </summary>
        public int TarIndex { get; set; }

        /// <summary>
        /// 是否是添加 1 表示添加  2 表示删除
        /// </summary>
        public int IsAdd { get; set; } = 1;
    }

    /// <summary>
    /// 公会信息修改
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
     Justification = "remove")]
    internal class GuildInfoEditModel
    {
        /// <summary>
        /// 当前频道号
        /// </summary>
        public long ChannelId { get; set; }

        /// <summary>
        /// 新工会LOGO
        /// </summary>
        public string NewGuildLogo { get; set; } = "";

        /// <summary>
        /// 新公会名称
        /// </summary>
        public string NewGuildName { get; set; } = "";

        /// <summary>
        /// 新公会简介
        /// </summary>
        public string NewGuildDesc { get; set; } = "";

    }
}
