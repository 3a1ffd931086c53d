using System;
using BelvaTra.UI;
using ZENTERIX;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 游戏标签.每个分类对应一个标签，后续可能会添加标签数据
    /// </summary>
    public class GameTagItem
    {
        /// <summary>
        /// 自身索引，方便标签直接调转
        /// </summary>
        public int Index { get; set; } = 0;
        /// <summary>
        /// 标签名称
        /// </summary>
        public string sName { get; set; }
        /// <summary>
        /// 对应的游戏ID
        /// </summary>
        public int iGameID { get; set; }
    }
}
