/*
 * Keeps navigation view settings in one lazily created singleton that loads when it is
 * constructed. It stores the sNavGameListCfgDataMd5 string, a NavViewCfg and the subscription sort
 * option under Jce tags 0, 1 and 2. SubscriptionView reads iSubSortOption to pick its checked sort
 * button, and writes it back with Save when the user changes the sort.
 */
namespace Zenterix.NaviBar
{
    using BelvaTra.LocalStorage.Settings;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Zenterix.NaviBar.LocalProtocal;
    using Wup.Jce;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Singleton的methodtable型别需要进一步初始化"), SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="Singleton的methodtable型别需要进一步初始化")]
    internal class NavViewSetting : JceSettingStruct
    {
        /// <summary>
        /// This is a public field, not a property. It holds a PersonVM.SubSortType value cast to
        /// int, and SubscriptionView compares it with SortByWatchTime, treating any other value as
        /// popularity sort.
        /// </summary>
        public int iSubSortOption;
        private static readonly Lazy<NavViewSetting> lazy = new Lazy<NavViewSetting>(() => new NavViewSetting());

        public NavViewSetting()
        {
            base.ModuleName = "Application";
            base.ConfigName = "NavBarSetting";
            base.SettingName = "SettingInfo";
            base.Load();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="_is not null Enforced by construction")]
        public override void ReadFrom(JceInputStream _is)
        {
            this.sNavGameListCfgDataMd5 = _is.Read(this.sNavGameListCfgDataMd5, 0, false);
            this.NavViewGameCfg = (NavViewCfg)_is.Read<NavViewCfg>(this.NavViewGameCfg, 1, false);
            this.iSubSortOption = _is.Read(this.iSubSortOption, 2, false);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="_os not null Enforced by construction")]
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sNavGameListCfgDataMd5, 0, false);
            _os.Write((JceStruct)this.NavViewGameCfg, 1);
            _os.Write(this.iSubSortOption, 2);
        }

        public NavViewCfg NavViewGameCfg { get; set; }

        /// <summary>
        /// Defaults to an empty string rather than null until ReadFrom replaces it.
        /// </summary>
        public string sNavGameListCfgDataMd5 { get; set; } = "";

        public static NavViewSetting Instance
        {
            get
            {
                return NavViewSetting.lazy.Value;
            }
        }
    }
}
