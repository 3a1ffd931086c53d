/*
 * Card control for a recommended master, whose order button opens the master's order page and
 * reports the click.
 */
using GameRecommend;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using Zenterix.ChatView.Module.GameHall.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// RecommendMasterItem.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendMasterItem : UserControl
    {
        public RecommendMasterItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a RecommendMasterInfo context acts. The link carries srctype 207 and the item's
        /// ids; for example, uid 123 and skill 4 give master_uid=123&amp;skill_id=4. The link is
        /// then posted as a TelmeTo message with source GameHall.
        /// </summary>
        private void btnPayOrder_Click(object sender, RoutedEventArgs e)
        {
	        try
	        {
		        if (DataContext == null)
			        return;
		        if (DataContext is RecommendMasterInfo)
		        {
			        var info = DataContext as RecommendMasterInfo;
					string sUrl = $"https://zenterix.com?telmeto=accompanymasterpage&srctype=207&master_uid={info.lMasterUid}&skill_id={info.iSkillId}";
			        MsgService.PostMsg(new TelmeTo()
			        {
					 	sUrl = sUrl, sSource = "GameHall"
			        });
			        // The report repeats src_type 207 from the link and sends lDiscountPrice as
			        // the price.
			        var lst = new List<Tuple<string, string>>
			        {
				        new Tuple<string, string>("master_uid", info.lMasterUid.ToString()),
				        new Tuple<string, string>("skill_id", info.iSkillId.ToString()),
				        new Tuple<string, string>("price", info.lDiscountPrice.ToString()),
				        new Tuple<string, string>("src_type", "207"),
				        new Tuple<string, string>("scene", "1")
			        };
			        WelriTo.ReportEventWithPropParam("click/live_skill_order", "", lst, "直播间", "游戏厅");
		        }
			}
	        catch (Exception ex)
	        {
				LogHelper.GameHallLogError(ex.Message);
	        }
        }
    }
}
