/*
 * Declares the game-center page kinds and two JCE messages for opening pages. EnterGameDetailPage
 * carries a detail URL. ShowGamePage carries a page type plus a byte payload whose meaning depends
 * on that type.
 */
using System;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// The kinds are numbered 0 to 3 by declaration order. ShowGamePage stores the type as a plain
    /// int, so values outside this enum still round-trip.
    /// </summary>
    public enum GamePageType : int
    {
        /// <summary>
        /// 无
        /// </summary>
        Game_None,
        /// <summary>
        /// 游戏中心首页
        /// </summary>
        Game_HomePage,
        /// <summary>
        /// 游戏详情页
        /// </summary>
        Game_DetailPage,
        /// <summary>
        /// 游戏分类页面
        /// </summary>
        Game_ClassPage,
    }

    /// <summary>
    /// 启动游戏详情
    /// </summary>
    public class EnterGameDetailPage : JceStruct
    {
        /// <summary>
        /// Url，游戏详情地址
        /// </summary>
        public string Url { get; set; } = "";

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            Url = _is.Read(Url, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Url, 0);
        }
        #endregion
    }

    /// <summary>
    /// 通用进入游戏中心详情页协议
    /// </summary>
    public class ShowGamePage : JceStruct
    {
        /// <summary>
        /// 类型
        /// </summary>
        public int iPageType { get; set; }

        /// <summary>
        /// 扩展数据，具体表示随类型变化
        /// </summary>
        public byte[] vData { get; set; } = Array.Empty<byte>();
        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            iPageType = _is.Read(iPageType, 0, false);
            // vData starts as an empty array, and because tag 1 is optional it stays empty, not
            // null, when the stream lacks it.
            vData = (byte[])_is.Read(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPageType, 0);
            _os.Write(vData, 1);
        }
        #endregion
    }
}
