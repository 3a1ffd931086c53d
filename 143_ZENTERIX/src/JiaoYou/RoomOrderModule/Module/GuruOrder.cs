/*
 * Keeps one order as the local user sees it, as a bindable view model. The constructor stamps a
 * receive time and passes the server pack to UpdateData, which later updates reuse. UpdateData
 * copies ids and state, picks the other party's avatar and nickname, then bumps a counter and
 * stores the server toast.
 */
extern alias order;
using System;
using GalaSoft.MvvmLight;
using Zenterix.MessageBus;
using ACOrderInfo = order::ZENTERIX.ACOrderInfo;

namespace Zenterix.JiaoYou.RoomOrderModule.Module
{
    public class GuruOrder : ViewModelBase
    {

        public int    iOrderState;
        public string sAvatar
        {
            get { return _sAvatar; }
            set
            {
                // Only an exact empty string is swapped for the bundled placeholder image; null is
                // passed through unchanged.
                string val = @"pack://application:,,,/Zenterix.JiaoYouOrder;Component/RoomModule/Resources/empty_img.png";
                if (value != "")
                {
                    val = value;
                }
                Set<string>("sAvatar", ref _sAvatar, val);
            }
        }
      
        public string sOrderId = "";
        public long lMTUid;
        public long lCTUid;
        public long lTargetUid;

        public string sTargetNick
        {
            get { return _sTargetNick; }
            set { Set<string>("sTargetNick", ref _sTargetNick, value); }
        }

        public string sServerToast
        {
            get { return _sServerToast; }
            set { Set<string>("sServerToast", ref _sServerToast, value); }
        }

        public string sReceiveTime = "";

        public int iStatusCount
        {
            get
            {
                return _iStatusCount;
            }
            set
            {
                Set<int>("iStatusCount",ref _iStatusCount,value);
            }
        }

        public bool bIsMaster(long lId)
        {
            return lId == lMTUid;
        }
        public bool bIsCustomer(long lId)
        {
            return lId == lCTUid;
        }

        string _sAvatar = @"pack://application:,,,/Zenterix.JiaoYouOrder;Component/RoomModule/Resources/empty_img.png";
        string _sTargetNick = "";
        string _sServerToast = "";
        int _iStatusCount = 0;

        public GuruOrder(ACOrderInfo pack, long lSelfUid)
        {
            // Set only here, from the local clock, so later UpdateData calls keep the first
            // receive time.
            sReceiveTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            UpdateData(pack, lSelfUid);
        }

        public void UpdateData(ACOrderInfo pack,long lUid)
        {
            sOrderId    = pack.tOrderBase.sId;
            iOrderState = pack.tOrderBase.iStatus;

            lMTUid = pack.tMTInfo.lUid;
            lCTUid = pack.tCTInfo.lUid;


            

            // The other party becomes the target: with lMTUid 10, lCTUid 20 and lUid 10, the
            // target is 20. If both ids equal lUid, this first branch wins.
            if (lMTUid == lUid)
            {
                lTargetUid = pack.tCTInfo.lUid;
                sAvatar = pack.tCTInfo.sAvatarUrl;
                sTargetNick = pack.tCTInfo.sNickName;

            }
            else if (lCTUid == lUid)
            {
                lTargetUid = pack.tMTInfo.lUid;
                sAvatar = pack.tMTInfo.sAvatarUrl;
                sTargetNick = pack.tMTInfo.sNickName;
            }
            else
            {
                // A user on neither side is logged and the method returns. The order id, state and
                // party ids are already updated, but the target fields, counter and toast keep
                // their earlier values.
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("GuruOrder:Error lUid={0}, lMTUid={1}, lCTUid={2}, sOrderId={3}",
                    lUid,lMTUid,lCTUid,sOrderId), true));
                return;
            }


            //处理ServerToast
            iStatusCount++;
            sServerToast = pack.sToast;
        }

        
    }
}
