/*
 * Persists the navigation bar's history state as a lazily created singleton built on
 * JceSettingStruct. The constructor sets the module, config and setting names and then loads.
 * ReadFrom and WriteTo map the history record, the recent-watch record and the panel-state number
 * to Jce tags 0, 1 and 2.
 */
namespace Zenterix.NaviBar
{
    using BelvaTra.LocalStorage.Settings;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Zenterix.NaviBar.LocalProtocal;
    using Wup.Jce;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Singleton的methodtable型别需要进一步初始化"), SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="Singleton的methodtable型别需要进一步初始化"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="依赖于JceStruct")]
    internal class LocalHistorySetting : JceSettingStruct
    {
        /// <summary>
        /// With its default mode, Lazy&lt;T&gt; builds the single instance on the first read of
        /// Instance, only once even across threads. Construction, and with it Load, therefore
        /// happens at that moment.
        /// </summary>
        private static readonly Lazy<LocalHistorySetting> lazy = new Lazy<LocalHistorySetting>(() => new LocalHistorySetting());

        public LocalHistorySetting()
        {
            base.ModuleName = "Application";
            base.ConfigName = "LocalHistorySetting";
            base.SettingName = "HistoryInfo";
            // Load is called only after the three names are assigned, so it works with these
            // values.
            base.Load();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="_is not null Enforced by construction")]
        public override void ReadFrom(JceInputStream _is)
        {
            // The tag numbers must stay paired with WriteTo, because a value written under a tag
            // comes back only through the read that uses the same tag.
            this.HistoryRecord = (LocalHistoryRecord)_is.Read<LocalHistoryRecord>(this.HistoryRecord, 0, false);
            this.RecentWatch = (RecentWatchRecord)_is.Read<RecentWatchRecord>(this.RecentWatch, 1, false);
            this.PersonViewCollapse = _is.Read(this.PersonViewCollapse, 2, false);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="_os not null Enforced by construction")]
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.HistoryRecord, 0);
            _os.Write((JceStruct)this.RecentWatch, 1);
            _os.Write(this.PersonViewCollapse, 2);
        }

        public LocalHistoryRecord HistoryRecord { get; set; }

        public RecentWatchRecord RecentWatch { get; set; }

        public int PersonViewCollapse { get; set; } = 1;//历史记录/最近浏览面板的状态

        public static LocalHistorySetting Instance
        {
            get
            {
                return LocalHistorySetting.lazy.Value;
            }
        }
    }
}
