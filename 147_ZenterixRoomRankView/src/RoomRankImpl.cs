/*
 * Static entry points that place one shared RankView into a caller's Grid, prepare the RankVM
 * singleton for a normal or a JiaoYou room, start data requests and hand out push handlers. A
 * caller picks CreateRankView or CreateJiaoYouView for placement, then calls DoStart or DoReq to
 * load data. GetRegisterList supplies the push routing, and unInit tears the view model down.
 * Every method except RankInstance and unInit catches and discards exceptions.
 */
using Zenterix.MessageBus.CMD;
using CmdJiaoYou = Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.RoomRankView.ViewModel;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Zenterix.RoomRankView
{
    /// <summary>
    /// 对外的接口
    /// </summary>
    public class RoomRankImpl
    {
        private static RankView _rankView = null;
        /// <summary>
        /// Creates the view on the first call; later calls return that same object.
        /// </summary>
        public static RankView RankInstance()
        {
            return _rankView ?? (_rankView = new RankView());
        }

        /// <summary>
        /// 创建观众贡献榜
        /// </summary>
        public static void CreateRankView(Grid gr)
        {
            try
            {
                RankVM.Instance().eMode = RankVM.RankMode.Mode_Normal;
                // A parentless view is simply added. A view sitting in another Grid is moved, and
                // only in that move case is the rank kind reset to Rank_Week. If it is already in
                // gr, nothing changes.
                if (RankInstance().Parent == null)
                {
                    gr.Children.Add(RankInstance());
                }
                else if (RankInstance().Parent != gr)
                {
                    RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Week;
                    (RankInstance().Parent as Grid).Children.Remove(RankInstance());
                    // The view is removed from its old Grid before being added, since a WPF
                    // element can have only one logical parent. An old parent that is not a Grid
                    // makes the cast null, and the call throws before gr gets the view.
                    gr.Children.Add(RankInstance());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 创建交友贡献榜
        /// </summary>
        public static void CreateJiaoYouView(Grid gr, CmdJiaoYou.JiaoyouRoomType.RoomType type)
        {
            try
            {
                // clear runs before the room type is stored. Unlike CreateRankView, neither eMode
                // nor eRankKind is set here.
                RankVM.Instance().clear();
                RankVM.Instance().jiaoyouRoomType = type;
                if (RankInstance().Parent == null)
                {
                    gr.Children.Add(RankInstance());
                }
                else if (RankInstance().Parent != gr)
                {
                    (RankInstance().Parent as Grid).Children.Remove(RankInstance());
                    gr.Children.Add(RankInstance());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 频道释放清理
        /// </summary>
        public static void unInit()
        {
            RankVM.Instance().unInit();
        }

        /// <summary>
        /// Maps each pushed command id to RankVM's DoPush; all eight ids share that one handler.
        /// Dictionary.Add throws on a repeated key, and the catch then returns whatever had been
        /// added before it.
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            Dictionary<long, Action<long, List<byte>>> dic = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                dic.Add(6210L, RankVM.Instance().DoPush);
                dic.Add(6220L, RankVM.Instance().DoPush);
                dic.Add(1030003L, RankVM.Instance().DoPush);
                dic.Add(6238L, RankVM.Instance().DoPush);
                dic.Add(6237L, RankVM.Instance().DoPush);
                dic.Add(6241L, RankVM.Instance().DoPush);
                dic.Add(6242L, RankVM.Instance().DoPush);
                dic.Add(6243L, RankVM.Instance().DoPush);
            }
            catch (Exception)
            {
            }
            return dic;
        }

        /// <summary>
        /// The rank request goes out first, then bLiving sets VIP visibility, then the fans request
        /// is made. DoReq has its own try, so a failing rank request still lets the later steps
        /// run.
        /// </summary>
        public static void DoStart(bool bLiving)
        {
            try
            {
                DoReq();
                RankVM.Instance().bVipVisible = bLiving;

                //内藏接口 粉丝榜请求
                FansVM.Instance().ReqPresenterFansInfo();
            }
            catch
            {
            }
        }

        public static void DoReq()
        {
            try
            {
                RankVM.Instance().DoReq(true);
            }
            catch
            {
            }
        }

        public static void DoNoLiving()
        {
            try
            {
                // Only the rank kind changes here; mode and visibility flags are left as they are.
                RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Week;
            }
            catch
            {
            }
        }
    }
}
