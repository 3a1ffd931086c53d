/*
 * Persists the tool bar's local settings (mini-window top-most flag, position and size) as a Jce
 * struct. ReadFrom and WriteTo use the same tags 0 to 4 in the same field order, so any field
 * added or renumbered must be changed in both methods. The window fields start at -1 until a value
 * is assigned or read.
 */
using System;
using Wup.Jce;

namespace Zenterix.WatchPage.Module.Tool.LocalProtocal
{
    /// <summary>
    /// 工具条的本地配置
    /// </summary>
    public class ToolBarSetting : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 迷你窗口状态下，窗口置顶状态
        /// </summary>
        public Boolean TopMost { get; set; }

        /// <summary>
        /// 窗口位置（迷你）
        /// </summary>
        public double WndLocationX { get; set; } = -1;
        /// <summary>
        /// 窗口位置（迷你）
        /// </summary>
        public double WndLocationY { get; set; } = -1;
        /// <summary>
        /// 窗口宽度（迷你）
        /// </summary>
        public double WndWidth { get; set; } = -1;
        /// <summary>
        /// 窗口高度（迷你）
        /// </summary>
        public double WndHeight { get; set; } = -1;

        /// <summary>
        /// Each read passes the current property value as the first argument and false as the
        /// third, then stores the result back; the double fields are cast back to double after
        /// reading.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.TopMost = _is.Read(this.TopMost, 0, false);
            this.WndLocationX = (double)_is.Read(this.WndLocationX, 1, false);
            this.WndLocationY = (double)_is.Read(this.WndLocationY, 2, false);
            this.WndWidth = (double)_is.Read(this.WndWidth, 3, false);
            this.WndHeight = (double)_is.Read(this.WndHeight, 4, false);
        }

        /// <summary>
        /// Writes the five fields under tags 0 to 4, matching the tags ReadFrom reads.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.TopMost, 0);
            _os.Write(this.WndLocationX, 1);
            _os.Write(this.WndLocationY, 2);
            _os.Write(this.WndWidth, 3);
            _os.Write(this.WndHeight, 4);
        }
    }
}
