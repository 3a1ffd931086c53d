/*
 * Holds a list of OldHistory.DayRecord entries and reads and writes it as Jce field tag 1.
 * ReadFrom and WriteTo must keep the same tag for saved data to round-trip. A lazily built shared
 * instance is offered, though the public constructor still allows separate ones.
 */
using System;
using Wup.Jce;
using System.Collections.Generic;

namespace Zenterix.Person.LocalProtocal
{
    /// <summary>
    /// 足迹配置
    /// </summary>
    public class HistorySetting : JceStruct
    {
        public List<OldHistory.DayRecord> GuestHistory { get; set; } //访问过的主播列表

        private static readonly Lazy<HistorySetting> Lazy = new Lazy<HistorySetting>(() => new HistorySetting());

        public static HistorySetting Instance => Lazy.Value;

        public HistorySetting()
        {
            GuestHistory = new List<OldHistory.DayRecord>();
        }

        /// <summary>
        /// 从二进制反序列化
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Read with the required flag false, so a stream without tag 1 is still accepted.
            GuestHistory = _is.Read(GuestHistory, 1, false);
        }

        /// <summary>
        /// 序列化到二进制
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GuestHistory, 1);
        }
    }
}
