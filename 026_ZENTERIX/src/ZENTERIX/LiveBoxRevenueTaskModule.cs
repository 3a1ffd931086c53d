/*
 * Wraps the list of small red-packet tasks as a single Jce field, with the task list under tag 0
 * for writing, reading and display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 小红包任务
    /// </summary>
    public sealed class LiveBoxRevenueTaskModule : JceStruct
    {
        /// <summary>
        /// No initializer, so it is null until assigned or read.
        /// </summary>
        public List<LiveBoxRevenueBannerTask> vTask { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vTask, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vTask = (List<LiveBoxRevenueBannerTask>)_is.Read(vTask, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vTask, "vTask");
        }
    }
}
