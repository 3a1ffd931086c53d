/*
 * Keeps the current user's decorations for the live room they are in, through one lazily created
 * view model. The constructor subscribes to a server change notice. Each notice, and each
 * throttled call to GetNewDecoListByProtect, sends a getUserDecoList request. The response becomes
 * DecoInfoModel items, which are stored in AllDecoList and moved into the bound DecoList five at a
 * time by InscreaseDecoItems. NotifyServerToChangeDecoAsync sends a wear or remove request and, on
 * success, updates the using flags of the shown items. lCurPid, set by SetDecoCenterBeginLiving,
 * goes into every request and gates the notice handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelvaTra.UI;
using BelvaTra.Scheduler;

using ZENTERIX;

using Wup;
using BelvaTra.Net;

using System.Collections.ObjectModel;
using Zenterix.ChatView.Model;
using BelvaTra;
using System.Threading;
using System.Windows;



// Deco 装饰管理类
// 【Chat】Deco功能统一模块，统一使用ViewModel进行管理
namespace Zenterix.ChatView.Module.ToolBar.DecoCenter
{
    public class DecoCenterVM : ViewModelBase
    {
        /// <summary>
        ///  视图对象
        /// </summary>
        public static DecoCenterVM Instance { get { return lazy.Value; } }
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode runs the factory once, so concurrent first
        /// reads of Instance share one object and the notice subscription in the constructor is
        /// made a single time.
        /// </summary>
        private static readonly Lazy<DecoCenterVM> lazy = new Lazy<DecoCenterVM>(() => { return new DecoCenterVM(); });


        /// <summary>
        ///  deco列表属性
        /// </summary>
        private ObservableCollection<DecoInfoModel> _DecoList = new ObservableCollection<DecoInfoModel>();
        /// <summary>
        /// The bound list grows in steps of DecoIncreaseCount as InscreaseDecoItems moves items out
        /// of AllDecoList, and it is cleared whenever a new list response arrives.
        /// </summary>
        public ObservableCollection<DecoInfoModel> DecoList
        {
            get { return _DecoList; }
            set { Set<ObservableCollection<DecoInfoModel>>(() => this.DecoList, ref this._DecoList, value); }
        }




        /// <summary>
        /// 列表是否为空属性
        /// </summary>
        private bool _bDecoListIsNull = true;
        /// <summary>
        /// True when the last response had no decorations; it starts true, so the empty state shows
        /// until a non-empty list arrives.
        /// </summary>
        public bool bDecoListIsNull
        {
            get { return _bDecoListIsNull; }
            set { Set<bool>(() => this.bDecoListIsNull, ref this._bDecoListIsNull, value); }
        }

        /// <summary>
        /// Room id sent with every request and tested by the notice filter; 0 means no room.
        /// </summary>
        public long lCurPid { get; set; }






        /// <summary>
        /// 进入房间MSG_BUS回调设置子频道
        /// </summary>
        /// <param name="it"></param>
        public void SetDecoCenterBeginLiving(VelreNex.WelriVo.EnterToLiveChat it)
        {
            // Entering stores the room id. Any other message resets it to 0, which turns the
            // notice filter false and makes later requests carry lPid 0.
            try
            {
                if (it.bEnter)
                {
                    lCurPid = it.lPid;
                }
                else
                {
                    lCurPid = 0;
                }
            }
            catch (Exception ex)
            {
            }

        }




        /// <summary>
        /// Page size: InscreaseDecoItems moves at most this many items per call.
        /// </summary>
        int DecoIncreaseCount = 5;
 

        /// <summary>
        /// Items from the last response that are not yet in DecoList; the list is replaced as a
        /// whole on the UI thread and consumed from the front.
        /// </summary>
        List<DecoInfoModel> AllDecoList = new List<DecoInfoModel>();


        /// <summary>
        /// 内部实现单例
        /// </summary>
        private DecoCenterVM()
        {
            try
            {
                // Registration is queued on TaskService.Current instead of running inline, so the
                // constructor returns without waiting for it.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Signal 6590 carries the change notice.
                        NetService.Instance.RegisterSignal(6590,
                                                OnCallDecoListChangeNotice,
                                                () =>
                                                {
                                                    // The filter is true only while lCurPid is positive,
                                                    // that is, after SetDecoCenterBeginLiving has
                                                    // recorded an entered room.
                                                    return (lCurPid > 0);
                                                });
                    }
                    catch (Exception ex)
                    {
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
            }
            catch (Exception ex)
            {
            }

        }



        /// <summary>
        /// 通知到主播c端变化执行 子线程执行
        /// </summary>
        /// <param name="obj"></param>
        private void OnCallDecoListChangeNotice(List<byte> obj)
        {
            try
            {
                LogHelper.LogInfo("receive notice! get user decolist again");
                // The notice bytes are ignored; every notice triggers a full re-fetch, without the
                // 10-second throttle of GetNewDecoListByProtect.
                GetDecoList();
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// 通过接口获取最新装饰物品
        /// </summary>
        private void GetDecoList()
        {
            try
            { 
                // lPid is read when the request is built, so a room change after this point does
                // not alter it; type 0 matches the value sent with wear requests.
                GetUserDecoListReq getDecoListReq = new GetUserDecoListReq();
                getDecoListReq.tId = FXService.Instance.UserId(true);// 个人Id
                getDecoListReq.lPid = lCurPid;// 此时在订阅之后就去获取列表， 以后断开订阅的时候别再忘记设置空啊
                getDecoListReq.iDecoType = 0;
      

                // 发起请求
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<GetUserDecoListReq>(getDecoListReq,
                                                                    "wupui",
                                                                    "getUserDecoList");
                // The response arrives in OnGetDecoListAction, which rebuilds both lists from it.
                req.OnCallRsp += OnGetDecoListAction;
                NetService.Instance.Req(req);
                LogHelper.LogInfo(string.Format("req user decolist"));
        
            }
            catch (Exception ex)
            {
            }
        }






        /// <summary>
        /// 获取装饰品回调函数，初始化Deco列表
        /// </summary>
        /// <param name="obj"></param>
        private void OnGetDecoListAction(TafRsp obj)
        {
            // The clear is posted before the response is checked, so a failed or empty response
            // still leaves both lists empty.
            try
            {
                // 每次获取的时候，都要清空在用装饰品列表


                ClearTwoDecoListInUIThread();
                




                // 判断返回状态
                if (obj == null || (obj.retCode != 0) || obj.rspPack == null || (obj.iSuccess != 0))
                {
                    // A null response logs this fixed text; otherwise retCode and iSuccess are
                    // logged. In both cases nothing else changes.
                    string error = "user decolist rsq is null!";
                    if (obj != null)
                    {
                        error = string.Format("user decolist rsp parm error! , retCode:{0} , iSuccess{1} ", obj.retCode, obj.iSuccess);
                    }

                    LogHelper.LogError(error, 2);
                    return;
                }


                // 解包获取回包
                GetUserDecoListRsp rsp = WupHelper.PacketToResp<GetUserDecoListRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("user decolist rsp error!", 2);
                    return;
                }

                // Items are built here off the UI thread and handed over whole, so the view only
                // sees the finished list.
                List<DecoInfoModel> temp = new List<DecoInfoModel>();

                // 最新方案变化后添加容错处理


                if (rsp.vDeco != null && rsp.vDeco.Count > 0)
                {
                    // The flag is checked first, so the setter runs only when its value actually
                    // changes.
                    if (bDecoListIsNull == true)
                    {
                        bDecoListIsNull = false;
                    }
                    foreach (UserDecoDetailInfo userDecoDetailInfo in rsp.vDeco)
                    { 
                        DecoInfoModel tempDecomodel = new DecoInfoModel();
                        tempDecomodel.lDecoId = userDecoDetailInfo.tBaseInfo.lId;

                        string sDecoUrl = userDecoDetailInfo.tBaseInfo.sUrl;
                        // LastIndexOf finds the final dot, so "_13" goes just before the
                        // extension: "deco.v2.png" becomes "deco.v2_13.png" as the logo path.
                        int index_point = sDecoUrl.LastIndexOf(".");

                        string DecoName = sDecoUrl.Substring(0, index_point);
                        string DecoType = sDecoUrl.Substring(index_point);

                        string fin = DecoName + "_13" + DecoType;
                        tempDecomodel.sDecoLogo = fin;



                        tempDecomodel.sDecoName = userDecoDetailInfo.tBaseInfo.sName;
                        tempDecomodel.sDecoDes = userDecoDetailInfo.tBaseInfo.sDesc;


                        // lExpireTime counts seconds from the Unix epoch in UTC. It is converted
                        // to the local zone before the date text is built, so near midnight the
                        // shown day can differ from the UTC day.
                        DateTime validTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((double)userDecoDetailInfo.lExpireTime), TimeZoneInfo.Local); // 时间戳格式

                        // The prefix reads "valid until", followed by the date in yyyy/MM/dd form.
                        tempDecomodel.sDecoValidDate = "有效期至" + validTime.ToString("yyyy/MM/dd");

                        // Only 1 marks the decoration as worn; any other value shows it as not
                        // worn.
                        if (userDecoDetailInfo.iWear == 1)
                        {
                            tempDecomodel.bDecoIsUsing = true;
                        }
                        else
                        {
                            tempDecomodel.bDecoIsUsing = false;
                        }

                        temp.Add(tempDecomodel);
                    }

                    // AllDecoList is swapped and the first page is moved on the UI thread, because
                    // DecoList is the ObservableCollection the view reads.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            AllDecoList = temp;
                            InscreaseDecoItems();
                        }
                        catch (Exception ex)
                        {
                        }
                    });

                }
                else // 列表显示0个的时候，修改这个属性
                {
                    // The flag is set on the calling thread; the lists were already cleared at the
                    // start of the method.
                    bDecoListIsNull = true;
                }
                 
              

                LogHelper.LogInfo((string.Format("user decolist count is:{0}", rsp.vDeco.Count)));
            }
            catch (Exception ex)
            {
            }
        }




        /// <summary>
        /// 主线线程刷新数据
        /// </summary>
        private void ClearTwoDecoListInUIThread()
        {
            try
            {
                // This check runs off the UI thread only to skip an empty post; the counts are
                // read again inside the posted action before anything is cleared.
                if (AllDecoList.Count > 0 || DecoList.Count > 0)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (AllDecoList.Count > 0)
                            {
                                AllDecoList.Clear();
                            }

                            if (DecoList.Count > 0)
                            {
                                DecoList.Clear();
                            }
           
                        }
                        catch (Exception ex)
                        {
                        }
                    });

                }
            }
            catch (Exception ex)
            {
            }
        }







        /// <summary>
        ///   通知服务器更改装饰物品并异步反馈
        /// </summary>
        /// <param name="decoinfoModel"></param>
        /// <param name="bRemove"></param>
        public void NotifyServerToChangeDecoAsync(DecoInfoModel decoinfoModel, bool bRemove)
        {
            try
            {
                if (decoinfoModel == null)
                {
                    return;
                }

                // 发起请求
                SetDecoWearStateReq setDecoWearStateReq = new SetDecoWearStateReq();

                setDecoWearStateReq.tId = FXService.Instance.UserId(true);
                setDecoWearStateReq.lPid = lCurPid;
                setDecoWearStateReq.lDecoId = decoinfoModel.lDecoId;
                // bRemove true maps to iWear 0 and false maps to 1, the same values
                // OnGetDecoListAction reads from iWear.
                setDecoWearStateReq.iWear = (bRemove == true ? 0 : 1);
                setDecoWearStateReq.iDecoType = 0;

                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<SetDecoWearStateReq>(setDecoWearStateReq,
                                                                    "wupui",
                                                                    "setDecoWearState");
                req.OnCallRsp += OnChangeDecoAsyncAction;
                // The request object travels with the call, so OnChangeDecoAsyncAction can see
                // which decoration and which state were asked for.
                req.reqContext = setDecoWearStateReq;

                NetService.Instance.Req(req);
                LogHelper.LogInfo((string.Format("set Deco DecoId:{0} usingstate:{1}", setDecoWearStateReq.lDecoId, setDecoWearStateReq.iWear)));
            }
            catch (Exception ex)
            {
            }
        }





        /// <summary>
        /// 异步线程执行
        /// </summary>
        /// <param name="obj"></param>
        private void OnChangeDecoAsyncAction(TafRsp obj)
        {
            try
            {
                // 判断返回状态
                if (obj == null || (obj.retCode != 0) || obj.rspPack == null || (obj.iSuccess != 0))
                {
                    string error = "user setdeco rsq is null!";
                    if (obj != null)
                    {
                        error = string.Format("user setdeco rsp parm error! , retCode:{0} , iSuccess{1}", obj.retCode, obj.iSuccess);
                    }

                    LogHelper.LogError(error, 2);
                    return;
                }

                // 解包获取回包
                SetDecoWearStateRsp rsp = WupHelper.PacketToResp<SetDecoWearStateRsp>(obj.rspPack);
                SetDecoWearStateReq req = obj.reqContext as SetDecoWearStateReq;

                if (req == null || rsp == null)
                {
                    LogHelper.LogError("user setdeco rsp error!", 2); 
                    return;
                } 

                // iCode 0 means success; any other code only logs sMsg and leaves the shown flags
                // unchanged.
                if (rsp.iCode == 0)
                { 
                    // 需要改变当前已经展示的列表，这样对用户才看到了修改操作？还是只改变真实数据吧  从UI层实现
                    if (req.iWear == 0)
                    {
                        // A removal passes 0, which clears bDecoIsUsing on every item with a
                        // non-zero id. A wear request makes the chosen id the single worn item.
                        ChangeDecoWearingStatus(0);
                    }
                    else
                    {
                        ChangeDecoWearingStatus(req.lDecoId); 
                    }

                    LogHelper.LogInfo("user setdeco rsp success!"); 
                }
                else
                {
                    LogHelper.LogError((string.Format("user setdeco rsp error! info:{0}", rsp.sMsg)), 2); 
                }
            }
            catch (Exception ex)
            {
            }
        }





        /// <summary>
        /// 基于UI层进行的数据模拟变化，还好数据量不大
        /// </summary>
        /// <param name="curDecoId"></param>
        private void ChangeDecoWearingStatus(long curDecoId)
        {
            try
            {
                // Only items already in DecoList are updated; items still waiting in AllDecoList
                // keep the flags from the last response. For example, with ids 3, 7 and 9 shown,
                // curDecoId 7 leaves only item 7 marked as in use.
                if (DecoList != null)
                {
                    foreach (DecoInfoModel temp in DecoList)
                    {
                        if (temp.lDecoId == curDecoId)
                        {
                            temp.bDecoIsUsing = true;
                        }
                        else
                        {
                            temp.bDecoIsUsing = false;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
            } 
        }







        /// <summary>
        /// 保护性 访问GetDecoList 避免过分刷新
        /// </summary>
        private long lLastClickUid { get; set; }
        private long lLastClickPid { get; set; }
        private long lLastClickTime { get; set; }



        public void GetNewDecoListByProtect()
        {
            try
            {
                // The throttle applies only when neither the user nor the room has changed since
                // the last accepted call.
                if (FXService.Instance.lUid == lLastClickUid && lCurPid == lLastClickPid)
                {
                    // Ticks are 100 ns units, so the window is 100,000,000 ticks. A repeat call 4
                    // s later returns early; one 11 s later fetches again.
                    if ((DateTime.Now.Ticks - lLastClickTime) <= TimeSpan.FromSeconds(10).Ticks)
                    {
                        return;
                    }
                }
                 
            
            
                // Time, room and user are recorded before the request is sent, so the window also
                // starts when that request fails.
                lLastClickTime = DateTime.Now.Ticks;
                lLastClickPid = lCurPid;
                lLastClickUid = FXService.Instance.lUid;
                
                GetDecoList();

            }
            catch (Exception ex)
            {
            }
        }




        /// <summary>
        /// 增量式加入DecoL列表
        /// 1 需要对插入ToolBar进行保护，所以放在DecoCenterVM中进行管理
        /// 2 需要实时更新的话，放在DecoList里面， 如果不需要实时更新，则放在通知列表
        /// </summary>
        public void InscreaseDecoItems()
        {
            try
            {
                int lastCount = 0;
                // Example: with 12 pending items, successive calls move 5, then 5, then 2. After
                // that temp is 0 and the method returns.
                int temp = Math.Min(DecoIncreaseCount, AllDecoList.Count);
                if (temp <= 0)
                {
                    return;
                }
                lastCount = temp;



                // Items are taken from the front and removed from AllDecoList, so server order is
                // kept and no item is added twice.
                var partList = AllDecoList.GetRange(0, lastCount);
                AllDecoList.RemoveRange(0, lastCount);

                foreach (var it in partList)
                {
                    // Adding to the ObservableCollection updates the view; the call in this class
                    // runs inside InvokeOnUIAsync.
                    DecoList.Add(it);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }


}
