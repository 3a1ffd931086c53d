/*
 * Button for the guild entry that exposes its label, guild level and a derived diamond flag as
 * dependency properties. Setting GuildLevel runs OnGuildLevelChanged, which tests the level's bits
 * through GuildTypeUtil and writes IsDiamondGuild, so that flag follows the level. The two click
 * handlers do the same work. Each passes the event on, then reports a guild click carrying
 * lGuildId from the AssociationViewModel singleton.
 */
using Zenterix.WatchPage.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ZenterixReportHelper = Zenterix.WatchPage.ZenterixReportHelper;

namespace Zenterix.WatchPage.Association
{
    /// <summary>
    /// GuildInfoButton.xaml 的交互逻辑
    /// </summary>
    public partial class GuildInfoButton : Button
    {
        public static readonly DependencyProperty BtnTextProperty = DependencyProperty.Register(
            "BtnText", typeof(string), typeof(GuildInfoButton), new PropertyMetadata(null));

        public string BtnText
        {
            get { return (string)GetValue(BtnTextProperty); }
            set { SetValue(BtnTextProperty, value); }
        }

        /// <summary>
        /// Defaults to 0. The change callback runs only when the value actually changes, so
        /// IsDiamondGuild keeps its default false until a different level is set.
        /// </summary>
        public static readonly DependencyProperty GuildLevelProperty = DependencyProperty.Register("GuildLevel", typeof(int), typeof(GuildInfoButton), new PropertyMetadata(0, OnGuildLevelChanged));

        static void OnGuildLevelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as GuildInfoButton;
            if (self == null)
            {
                return;
            }
            var newValue = e.NewValue;
            int newGuildLevel;
            // A non-int value returns without touching IsDiamondGuild, so it keeps its previous
            // value.
            if (newValue is int)
            {
                newGuildLevel = (int)newValue;
            }
            else
            {
                return;
            }
            self.IsDiamondGuild = Util.GuildTypeUtil.IsTargetType(newGuildLevel, EGuildType.EGuildType_Jewel);
        }

        public int GuildLevel
        {
            get { return (int)GetValue(GuildLevelProperty); }
            set { SetValue(GuildLevelProperty, value); }
        }

        public static readonly DependencyProperty IsDiamondGuildProperty = DependencyProperty.Register(
                    "IsDiamondGuild", typeof(bool), typeof(GuildInfoButton), new PropertyMetadata(false));

        public bool IsDiamondGuild
        {
            get { return (bool)GetValue(IsDiamondGuildProperty); }
            set { SetValue(IsDiamondGuildProperty, value); }
        }

        public GuildInfoButton()
        {
            InitializeComponent();
        }

        private void OnClickNormalGuildInfoButton(object sender, RoutedEventArgs e)
        {
            // The event is passed on before reporting, and the report sits in its own try, so a
            // reporting failure cannot stop it.
            RaiseEvent(e);
            try
            {
                // union_id is read from the view model singleton at click time, so it holds
                // whatever guild id the last lookup stored.
                List<Tuple<string, string>> tuples = new List<Tuple<string, string>> {
                    new Tuple<string, string>("union_id", AssociationViewModel.Instance().lGuildId.ToString()),
                };
                ZenterixReportHelper.CommonWelritoReport("click/union", "点击公会按钮", "直播间", "公会", tuples);
            }
            catch
            { }
        }
        private void OnClickDiamondGuildInfoButton(object sender, RoutedEventArgs e)
        {
            RaiseEvent(e);
            try
            {
                List<Tuple<string, string>> tuples = new List<Tuple<string, string>> {
                    new Tuple<string, string>("union_id", AssociationViewModel.Instance().lGuildId.ToString()),
                };
                ZenterixReportHelper.CommonWelritoReport("click/union", "点击公会按钮", "直播间", "公会", tuples);
            }
            catch
            { }
        }
    }
}
