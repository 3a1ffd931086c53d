using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.Teammate.ViewModel.Model;

namespace Zenterix.Teammate
{
    /// <summary>
    /// The one right-click menu of the room, set up for a member of the list or for a seat before it opens;
    /// each item calls the action RoomView gives it.
    /// </summary>
    public class MemberMenu : ContextMenu
    {
        public Action<OnMaixuUser> LockSeatAction;
        public Action<OnMaixuUser> unLockSeatAction;
        public Action<OnMaixuUser> MuteAction;
        public Action<OnMaixuUser> UnMuteAction;
        public Action<OnMaixuUser> KickMaixuAction;
        public Action<long, long> KickRoomAction;
        public Action<long, long> AddMaixuAction;
        public Action<long, long> ChangeAdminAction;
        public Action<long> MuteAction2;
        public Action<long> UnMuteAction2;
        public Action<long> KickMaixuAction2;

        /// <summary>
        /// A member of the room list: the admin may seat, mute, unseat, kick or make admin anyone else.
        /// </summary>
        public void InitMenu(long lUid, long lRoomId, bool bMute, bool bAdmin, bool bForbid)
        {
            Items.Clear();
            if (!bAdmin || lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid)
            {
                return;
            }
            Add("上麦", () => AddMaixuAction?.Invoke(lUid, lRoomId));
            if (bMute)
            {
                Add("取消闭麦", () => UnMuteAction2?.Invoke(lUid));
            }
            else
            {
                Add("闭麦", () => MuteAction2?.Invoke(lUid));
            }
            Add("下麦", () => KickMaixuAction2?.Invoke(lUid));
            Add("踢出房间", () => KickRoomAction?.Invoke(lUid, lRoomId));
            Add("转让房主", () => ChangeAdminAction?.Invoke(lRoomId, lUid));
        }

        /// <summary>
        /// A seat: the admin may lock, unlock, mute and unseat; anyone else may only leave his own seat.
        /// False when there is nothing to offer.
        /// </summary>
        public bool InitMenu(OnMaixuUser user)
        {
            Items.Clear();
            if (ViewModel.TeammateViewModel.Instance().IsRoomAdmin())
            {
                if (user.iSeatState == SEAT_STATE.LOCK)
                {
                    Add("解锁麦位", () => unLockSeatAction?.Invoke(user));
                }
                else if (user.lUid == 0)
                {
                    Add("锁定麦位", () => LockSeatAction?.Invoke(user));
                }
                else
                {
                    if (user.iSeatState == SEAT_STATE.MUTE)
                    {
                        Add("取消闭麦", () => UnMuteAction?.Invoke(user));
                    }
                    else
                    {
                        Add("闭麦", () => MuteAction?.Invoke(user));
                    }
                    Add("下麦", () => KickMaixuAction?.Invoke(user));
                }
            }
            else if (user.lUid != 0 && user.lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid)
            {
                Add("下麦", () => KickMaixuAction?.Invoke(user));
            }
            return Items.Count > 0;
        }

        void Add(string header, Action act)
        {
            MenuItem item = new MenuItem { Header = header };
            item.Click += (object s, RoutedEventArgs e) => act();
            Items.Add(item);
        }
    }
}
