/*
 * Holds one companion order as seen by the current user. UpdateData copies the order id, status
 * and both party uids from an ACOrderInfo. Depending on whether the given uid is the master or the
 * customer, it fills in the other party's uid, avatar and nickname. Bindable properties notify
 * through ViewModelBase.Set, while the plain public fields do not.
 */
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Zenterix.JiaoYou.JiaoYouOrder.Module
{
    public class GuruOrder : ViewModelBase
    {
        public string sAvatar
        {
            get => _sAvatar;
            set
            {
                // An empty avatar URL is replaced by the bundled placeholder image; null is not
                // equal to "" and passes through unchanged.
                string defaultUrl = "pack://application:,,,/Zenterix.JiaoYouOrder;Component/RoomModule/Resources/empty_img.png";
                if (value != "")
                {
                    defaultUrl = value;
                }
                this.Set("sAvatar", ref _sAvatar, defaultUrl);
            }
        }
        public string sTargetNick
        {
            get => _sTargetNick;
            set => this.Set("sTargetNick", ref _sTargetNick, value);
        }
        public string sServerToast
        {
            get => _sServerToast;
            set => this.Set("sServerToast", ref _sServerToast, value);
        }
        public int iStatusCount
        {
            get => _iStatusCount;
            set => this.Set("iStatusCount", ref _iStatusCount, value);
        }
        public bool bIsMaster(long lId)
        {
            return lId == lMTUid;
        }
        public bool bIsCustomer(long lId)
        {
            return lId == lCTUid;
        }
        public string sOrderId = "";
        public string sReceiveTime = "";
        public int iOrderState;
        public long lMTUid;
        public long lCTUid;
        public long lTargetUid;
        string _sAvatar= "pack://application:,,,/Zenterix.JiaoYouOrder;Component/RoomModule/Resources/empty_img.png";
        string _sTargetNick = "";
        string _sServerToast = "";
        int _iStatusCount;

        public GuruOrder(ACOrderInfo pack, long lSelfUid) 
        {
            // Stamped once from the local clock at construction; later UpdateData calls leave it
            // alone.
            sReceiveTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            UpdateData(pack, lSelfUid);
        }

        public void UpdateData (ACOrderInfo pack, long lUid)
        {
            // The id, status and both uids are overwritten before the role check, so even an
            // update that is rejected below changes them.
            sOrderId = pack.tOrderBase.sId;
            iOrderState = pack.tOrderBase.iStatus;
            lMTUid = pack.tMTInfo.lUid;
            lCTUid = pack.tCTInfo.lUid;
            // If the given uid is both master and customer, this branch wins and the customer
            // becomes the target.
            if (lMTUid == lUid)
            {
                lTargetUid = pack.tCTInfo.lUid;
                sAvatar = pack.tCTInfo.sAvatarUrl;
                sTargetNick = pack.tCTInfo.sNickName;
            }
            else if(lCTUid == lUid)
            {
                lTargetUid = pack.tMTInfo.lUid;
                sAvatar = pack.tMTInfo.sAvatarUrl;
                sTargetNick = pack.tMTInfo.sNickName;
            }
            else
            {
                Logging.Impl.Info($"GuruOrder:Error lUid={lUid}, lMTUid={lMTUid}, lCTUid={lCTUid}, sOrderId={sOrderId}");
                return;
            }
            // Counts accepted updates: the constructor's call takes it from 0 to 1, and each later
            // matching update adds one. Because the value differs each time, it is announced even
            // when the toast text repeats.
            iStatusCount += 1;
            sServerToast = pack.sToast;
        }
    }
}
