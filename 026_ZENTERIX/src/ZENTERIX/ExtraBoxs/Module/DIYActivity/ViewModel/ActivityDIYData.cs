/*
 * Plain data holders for a DIY activity entry and for the layout of its H5 window. ActivityDIYData
 * carries the activity's identifiers, jump settings, resource URLs and texts, plus a
 * RankingViewH5ResourceData holding default layout values. RankingViewH5ResourceData keeps its
 * defaults in public static fields that the instance field initialisers read at construction.
 * Changing a static default therefore affects only instances created afterwards.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel
{
    public partial class ActivityDIYData
    {
        public int iIssueId = 0;
        public int iRankId = 0;
        public int iBtnClickJump = 0;
        public int iWeight = 0;
        public String sJumpBrowserUrl = " ";
        /// <summary>
        /// Starts empty rather than null, so callers can add to it without a null check.
        /// </summary>
        public List<string> vResourceZipUrlList = new List<string>();

        //hash
        public string sHash = " ";

        //h5素材
        public string sH5Material = " ";

        public string sActName = " "; //活动名称

        public string sEnterIcon = " "; //图片名称

        public string sEnterName = " "; //头图名称

        public string sBubbleTips = " "; //气泡文案

        /// <summary>
        /// Default layout until a parsed result replaces it.
        /// </summary>
        public RankingViewH5ResourceData tH5ResourceData = new RankingViewH5ResourceData();
        
    }

    /// <summary>
    /// Window layout: sizes, margins and image paths. DownloadH5Config starts from these defaults
    /// and overrides whatever H5Res.xml supplies.
    /// </summary>
    public class RankingViewH5ResourceData
    {
        public static int nDefaultH5Width = 375;
        public static int nDefaultH5Height = 540;
        public static int nDefaultH5OffsetX = 12;
        public static int nDefaultH5OffsetY = 12;

        /// <summary>
        /// The window defaults leave the offset on both sides of the H5 area: 375 + 12 * 2 = 399
        /// wide and 540 + 12 * 2 = 564 high. They are computed once, when the statics are
        /// initialised, so later changes to the H5 defaults do not update them.
        /// </summary>
        public static int nDefaultWinWidth = RankingViewH5ResourceData.nDefaultH5Width + RankingViewH5ResourceData.nDefaultH5OffsetX * 2;
        public static int nDefaultWinHeight = RankingViewH5ResourceData.nDefaultH5Height + RankingViewH5ResourceData.nDefaultH5OffsetY * 2;

        public static int nDefaultCloseBtnSize = 24;
        public static int nDefaultCloseBtnRightX = 0;
        public static int nDefaultCloseBtnY = 0;
        public static int nDefaultDragOffsetX =  0;
        public static int nDefaultDragOffsetY =  0;
        public static int nDefaultDragWidth = 0;
        public static int nDefaultDragHeight = 0;

        public int WinWidth = RankingViewH5ResourceData.nDefaultWinWidth;
        public int WinHeight = RankingViewH5ResourceData.nDefaultWinHeight;
        /// <summary>
        /// Image paths stay empty until the parser joins a file name onto the resource directory.
        /// </summary>
        public string BkPic = "";
        public int H5Width = RankingViewH5ResourceData.nDefaultH5Width;
        public int H5Height = RankingViewH5ResourceData.nDefaultH5Height;
        public Thickness H5Margin = new Thickness(RankingViewH5ResourceData.nDefaultH5OffsetX, RankingViewH5ResourceData.nDefaultH5OffsetY, 0, 0);
        /// <summary>
        /// The close button margin uses only the top and right sides.
        /// </summary>
        public Thickness CloseBtnMargin = new Thickness(0, RankingViewH5ResourceData.nDefaultCloseBtnY, RankingViewH5ResourceData.nDefaultCloseBtnRightX, 0);
        public int DragWidth = RankingViewH5ResourceData.nDefaultDragWidth;
        public int DragHeight = RankingViewH5ResourceData.nDefaultDragHeight;
        public Thickness DragMargin = new Thickness(RankingViewH5ResourceData.nDefaultDragOffsetX, RankingViewH5ResourceData.nDefaultDragOffsetY, 0, 0);
        public int closeBtnSize = RankingViewH5ResourceData.nDefaultCloseBtnSize;
        public string closeBtnNormal = "";
        public string closeBtnHover = "";
        public string closeBtnClick = "";
    }
    
}
