/*
 * Keeps the weekly ranking for the current room as 50 fixed row objects that the view binds to,
 * updating them in place. ReqPlayTogetherWeekRankList sends acGetMasterRank, and its callback
 * hands the decoded response to UpdateRank, as server push 6241 does through
 * OnPlayTogetherWeekRankNotice. Updates from either path apply only while RankVM.VM.eRankKind is
 * Rank_Play_Together_Week, and both paths share lLastUpdateTime as a three-second throttle. Each
 * row keeps up to three skill profiles, rebuilt only when a hash of their icon names changes.
 * unInit hides all rows and clears the throttle.
 */
extern alias order;
extern alias im;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using BelvaTra.Kit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZENTERIX;
using Wup;
using System.Threading.Tasks;
using System.Linq;
using BelvaTra.Dispatcher;
using ACGetMasterRankReq = im::ZENTERIX.ACGetMasterRankReq;
using ACGetMasterRankRsp = im::ZENTERIX.ACGetMasterRankRsp;
using ACMasterRankItem = order::ZENTERIX.ACMasterRankItem;
using AccompanyMasterSkillDetail = order::ZENTERIX.AccompanyMasterSkillDetail;
using AccompanySkillProfile = order::ZENTERIX.AccompanySkillProfile;

namespace Zenterix.RoomInteractive.Rank.PeiWan
{
    /// <summary>
    /// One bindable row of the weekly ranking. lScore, sNick and vSkillInfo raise change
    /// notifications through Set; iIndex, lUid, item and sSkillIconListMd5 are plain properties
    /// that raise none.
    /// </summary>
    public class PlayTogetherWeekRankItemInfo : Model.RankListItemBase
    {
        public int iIndex { get; set; }
        private long _lScore;
        public long lScore
        {
            get { return _lScore; }
            set { Set(() => lScore, ref _lScore, value); }
        }
        private String _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set
            {
                Set(() => sNick, ref _sNick, value);
            }
        }

        /// <summary>
        /// Hash of the icons behind vSkillInfo, compared in UpdateRank to skip rebuilding the skill
        /// list when nothing changed. It stays empty until a row gets skills.
        /// </summary>
        public string sSkillIconListMd5 { get; set; } = "";
        private ObservableCollection<AccompanySkillProfile> _vSkillInfo = new ObservableCollection<AccompanySkillProfile>();
        //显示的最多三个技能图标
        public ObservableCollection<AccompanySkillProfile> vSkillInfo
        {
            get { return _vSkillInfo; }
            set { Set(() => vSkillInfo, ref _vSkillInfo, value); }
        }

        public Int64 lUid { get; set; }
        /// <summary>
        /// The full entry from the last response, kept so the view's order button can read the rank
        /// and skills.
        /// </summary>
        public ACMasterRankItem item { get; set; }

    }

    public class PlayTogetherWeekRankVM : ViewModelBase
    {
        /// <summary>
        /// Number of row objects created; responses with more entries fill only the first 50.
        /// </summary>
        private long _lMaxRankListCount = 50;
        private ObservableCollection<PlayTogetherWeekRankItemInfo> _vRankList = new ObservableCollection<PlayTogetherWeekRankItemInfo>();
        public static PlayTogetherWeekRankVM VM => _vm;
        public RankVM rankVM => RankVM.VM;
        /// <summary>
        /// These are the same throttle fields as in the hourly view model: the last applied update
        /// in ticks, and the last requested pid.
        /// </summary>
        private long lLastUpdateTime = 0;
        private long lLastReqPid = 0;


        public ObservableCollection<PlayTogetherWeekRankItemInfo> vRankList
        {
            get { return _vRankList; }
            set { Set(() => vRankList, ref _vRankList, value); }
        }

        private int _iItemCount;
        public int iItemCount
        {
            get { return _iItemCount; }
            set { Set(() => iItemCount, ref _iItemCount, value); }
        }

        private static PlayTogetherWeekRankVM _vm = new PlayTogetherWeekRankVM();


        private PlayTogetherWeekRankVM()
        {
            DoInit();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void DoInit()
        {
            try
            {
                var vRankList = new ObservableCollection<PlayTogetherWeekRankItemInfo>();
                for (int i = 0; i < _lMaxRankListCount; i++)
                {
                    // iIndex runs from 1 to 50 here, a one-based position.
                    var TRankItem = new PlayTogetherWeekRankItemInfo() { iIndex = (i + 1) };
                    vRankList.Add(TRankItem);
                }
                this.vRankList = vRankList;

                // Signal 6241 is registered with OnPlayTogetherWeekRankNotice as its handler and
                // IsPlayTogetherWeekRankNoticeOK as its condition, which holds only while the
                // weekly ranking is selected.
                Task.Factory.StartNew(() =>
                {
                    //陪玩周排行榜
                    NetImpl.RegisterSignal(6241, OnPlayTogetherWeekRankNotice,IsPlayTogetherWeekRankNoticeOK);
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch
            {

            }
        }

        private bool IsPlayTogetherWeekRankNoticeOK()
        {
            return RankVM.VM.eRankKind == RankKind.Rank_Play_Together_Week;
        }

        public void unInit()
        {
            try
            {
                // Resetting lLastUpdateTime and lLastReqPid lets the next request go out at once,
                // even for the same pid.
                iItemCount = 0;
                foreach (var rankItem in _vRankList)
                {
                    rankItem.iHasItem = 0;
                }
                lLastUpdateTime = 0;
                lLastReqPid = 0;
            }
            catch
            {

            }
        }


        /// <summary>
        /// 请求陪玩周排行榜
        /// </summary>
        /// <param name="lPid"></param>
        public void ReqPlayTogetherWeekRankList(long lPid)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Play_Together_Week)
                { return; }

                // A repeat request for the same pid within three seconds of the last applied
                // update is skipped; a new pid is sent at once.
                if (lLastReqPid == lPid)
                {
                    if (DateTime.Now.Ticks - lLastUpdateTime < TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }

                lLastReqPid = lPid;


                //根据pid请求贡献榜数据
                var Rreq = new ACGetMasterRankReq()
                {
                    tId = CenterInfo.Instance.UserId(),
                    lPid = lPid,
                    iType = 1,
                };
                var req = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(Rreq, "accompanyui", "acGetMasterRank"),
                    ActOnCall = (UniPacket pack, int id, int iRet, object tempObj) =>
                    {
                        try
                        {
                            // The response is dropped on a non-zero return code, or if the room
                            // changed before the reply arrived.
                            if (iRet != 0 || lPid != CenterInfo.Instance.lRoomPid)
                            { return; }
                            var rsp = WupHelper.PacketToResp<ACGetMasterRankRsp>(pack);
                            if (rsp != null)
                            {
                                //刷新数据
                                UpdateRank(rsp);
                            }
                        }
                        catch
                        {
                        }
                    }

                };
                NetImpl.Req(req);
                Logging.Impl.Info(string.Format("ReqContributionRankList  lPid={0}", lPid), null);


            }
            catch
            {

            }
        }

        /// <summary>
        /// 刷新陪玩周排行榜
        /// </summary>
        /// <param name="rsp"></param>
        private void UpdateRank(ACGetMasterRankRsp rsp)
        {
            try
            {
                //不是陪玩基排行也不刷新
                if (RankVM.VM.eRankKind != RankKind.Rank_Play_Together_Week || rsp?.vRankItem == null)
                { return; }

                // Reaching here means the weekly ranking is selected and the response has a list;
                // otherwise every row is left as it was.
                var TRankItems = rsp.vRankItem;

                bool bShowIcon = (rsp.iShowIconMode == 0 ? false : true);
                bool bShowScore= (rsp.iShowScoreMode == 0 ? false : true);
                lLastUpdateTime = DateTime.Now.Ticks;

                //解析数据
                for (int i = 0; i < TRankItems.Count && i < vRankList.Count; i++)
                {
                    // Filling stops at the shorter of the response and the 50 rows, so entry i
                    // lands in row i.
                    vRankList[i].iHasItem = 1;
                    vRankList[i].sNick = TRankItems[i].tItemBase.sNick;
                    vRankList[i].lScore = TRankItems[i].tItemBase.lScore;
                    vRankList[i].lUid = TRankItems[i].tItemBase.lUid;
                    vRankList[i].item = TRankItems[i];
                    vRankList[i].bShowScoreIcon = bShowIcon;
                    vRankList[i].bShowScore = bShowScore;
                    string rspListMd5 = GetSkillIcoListMd5(TRankItems[i].vSkill);
                    // The skill collection is replaced only when the icon hash differs, so
                    // unchanged rows keep the same collection object and raise no change
                    // notification for it.
                    if (vRankList[i].sSkillIconListMd5 != rspListMd5)
                    {
                        var vSkillInfo = new ObservableCollection<AccompanySkillProfile>();
                        // Up to three profiles are kept, taken in list order and skipping entries
                        // whose tBase is null.
                        foreach (var item in TRankItems[i].vSkill)
                        {
                            //帅比要求的 只拿最多三个技能图标
                            if (item.tBase != null)
                                vSkillInfo.Add(item.tBase);
                            if (vSkillInfo.Count >= 3)
                                break;
                        }

                        vRankList[i].sSkillIconListMd5 = rspListMd5;
                        vRankList[i].vSkillInfo = vSkillInfo;
                    }

                }

                //隐藏剩余格子元素
                for (int i = TRankItems.Count; i < vRankList.Count; i++)
                {
                    // Rows from the response count onward are hidden. With 7 entries, rows 0 to 6
                    // show and rows 7 to 49 get iHasItem 0; with 50 or more entries this loop does
                    // not run.
                    vRankList[i].iHasItem = 0;
                }

                // iItemCount is the raw response count, which can exceed the 50 rows.
                this.iItemCount = TRankItems.Count;
                var msg = string.Format("update pei wan week rank count={0}", iItemCount);
                Logging.Impl.Info(msg, null);


            }
            catch
            {

            }


        }
        #region push ###########
        /// <summary>
        /// 陪玩周榜的Push协议
        /// </summary>
        /// <param name="bytes"></param>
        private void OnPlayTogetherWeekRankNotice(List<byte> bytes)
        {

            try
            {
                // Pushes arriving within three seconds of the last applied update are dropped,
                // whatever room they are for.
                if (DateTime.Now.Ticks - lLastUpdateTime < TimeSpan.FromSeconds(3).Ticks)
                { return; }

                var rsp = WupHelper.ByteToResp<ACGetMasterRankRsp>(bytes.ToArray());
                // A push is applied only when its lPid is the room now open.
                if (rsp == null || rsp.lPid != CenterInfo.Instance.lRoomPid)
                { return; }

                //刷新数据
                UpdateRank(rsp);
            }
            catch
            {

            }
        }
        #endregion


        /// <summary>
        /// Builds the comparison key for a row's skills. The sIcon texts of the first three entries
        /// are concatenated, with entries whose tBase is null adding nothing but still counted, and
        /// the MD5 of that string is returned. A null or empty list, or any exception, gives an
        /// empty string, which matches a fresh row's initial value.
        /// </summary>
        private string GetSkillIcoListMd5(List<AccompanyMasterSkillDetail> vSkillList)
        {
            try
            {
                //帅比要求的 只拿最多三个技能图标
                if (vSkillList == null || vSkillList.Count <= 0)
                {
                    return "";
                }

                string allIconString = "";
                int count = 0;
                foreach (var item in vSkillList)
                {
                    if (item.tBase != null)
                        allIconString += item.tBase.sIcon;
                    ++count;
                    if (count >= 3)
                        break;
                }
                return BelvaTra.Kit.Md5.GetStringMD5(allIconString);  
            }
            catch
            {

            }
            return "";
        }
    }
}
