/*
 * Keeps a cached copy of the current user's card and decoration package list and passes updates on
 * to one-shot callbacks and to registered subscribers. ReqGetUserCardPackage queues a callback and
 * sends a request. When a notice for the current user reaches OnHandleUserCardPackageUpdate, it
 * rebuilds the cache, runs and clears every queued callback, then pushes the list to each
 * registered invoker. Register and UnRegister keep the subscriber list under the shared _lock and
 * tell the server when that list starts or stops having entries. GetUserCardPackage returns the
 * cached list only until its update interval is reached.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using SynoTec.MiniProgram.Api;
using SynoTec.MiniProgram.Api.ClientApi.Parameters;
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MsgBus;
using Wup;

namespace SynoTec.MiniProgram.Util
{
    class UserCardPackageManager
    {
        /// <summary>
        ///     单例访问入口
        /// </summary>
        private static readonly Lazy<UserCardPackageManager> lazy =
            new Lazy<UserCardPackageManager>(() => new UserCardPackageManager());

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, on first access, even when
        /// several threads access it at the same time.
        /// </summary>
        public static UserCardPackageManager Instance => lazy.Value;

        /// <summary>
        /// Subscribers that receive every update notice; only read or changed while holding _lock.
        /// </summary>
        protected List<IApiInvoker> _vRegisterList = new List<IApiInvoker>();
        protected UserCardListsInfo _userCardPackageList = new UserCardListsInfo();
        /// <summary>
        /// Callbacks waiting for one update each; the notice handler empties this list after
        /// calling them.
        /// </summary>
        private List<Action<object>> _cbNotice = new List<Action<object>>();
        private object _lock = new object();
        public UserCardPackageManager()
        {

        }
        public ArrayList GetUserCardPackage()
        {
            try
            {
                // A missing list and a list whose interval has passed both give null, so a null
                // result means no cached data is available.
                if (_userCardPackageList.aryList == null || _userCardPackageList.UpdateInternal.IsTimeReached())
                {
                    return null;
                }

                return _userCardPackageList.aryList;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"ex=>{e}");
            }

            return null;

        }
        private void SendRegister()
        {
            RegistUserCardPackage info = new RegistUserCardPackage
            {
                lUid = CenterInfo.Instance.UserId(false).lUid
            };
            AppletMsg req = new AppletMsg
            {
                iMsgType = 4150,
                vData = WupHelper.RespToBytes(info).ToList()

            };
            AppletClient.Instance.SendToServer(req, PrimaryPackType.kSecPackTypeApplet);
        }
        private void SendUnRegister()
        {
            UnRegistUserCardPackage info = new UnRegistUserCardPackage
            {
                lUid = CenterInfo.Instance.UserId(false).lUid
            };
            AppletMsg req = new AppletMsg
            {
                iMsgType = 4151,
                vData = WupHelper.RespToBytes(info).ToList()
            };
            AppletClient.Instance.SendToServer(req, PrimaryPackType.kSecPackTypeApplet);
        }
        public void Register(IApiInvoker apiInvoker)
        {
            lock (_lock)
            {
                // Only the first subscriber causes a register message to be sent. Later
                // subscribers are just added, and an invoker that is already in the list is not
                // added again.
                if (_vRegisterList.Count == 0)
                {
                    SendRegister();
                    _vRegisterList.Add(apiInvoker);
                    return;
                }

                if (!_vRegisterList.Contains(apiInvoker))
                {
                    _vRegisterList.Add(apiInvoker);
                }
            }
        }

        public void UnRegister(IApiInvoker apiInvoker)
        {
            lock (_lock)
            {
                if (_vRegisterList.Contains(apiInvoker))
                {
                    _vRegisterList.Remove(apiInvoker);
                    
                }
                // This check runs even when the invoker was not in the list, so calling UnRegister
                // while the list is empty sends another unregister message.
                if (_vRegisterList.Count == 0)
                {
                    SendUnRegister();
                }
            }
        }

        public void CleanUp()
        {
            lock (_lock)
            {
                // Subscribers and callbacks are dropped without sending an unregister message.
                // Clearing aryList makes GetUserCardPackage return null until the next update.
                _vRegisterList?.Clear();

                _cbNotice?.Clear();

                if (_userCardPackageList != null) _userCardPackageList.aryList = null;
            }
        }

        /// <summary>
        ///     向系统获取用户的装扮和卡片列表
        /// </summary>
        /// <param name="act"></param>
        public void ReqGetUserCardPackage(Action<object> act)
        {
            try
            {
                GetUserCardPackage info = new GetUserCardPackage
                {
                    lUid = CenterInfo.Instance.UserId(false).lUid,
                };

                AppletMsg req = new AppletMsg
                {
                    iMsgType = 4149,
                    vData = WupHelper.RespToBytes(info).ToList()

                };

                // The callback is queued under the same lock that the notice handler holds while
                // it reads and clears the queue.
                lock (_lock)
                {
                    // Recreates the queue if it is null, so adding the callback cannot fail.
                    if (_cbNotice == null)
                    {
                        _cbNotice = new List<Action<object>>();
                    }

                    _cbNotice.Add(act);
                }
                
                AppletClient.Instance.SendToServer(req, PrimaryPackType.kSecPackTypeApplet);
            }
            catch (Exception e)
            {
                LogHelper.LogError($"ex=>{e}");
            }

        }
        public void UpdateUserCardPackage(long uid, List<UserCardPackageInfo> info)
        {
            try
            {
                // Data for any uid other than the current user's is ignored, so the cache only
                // ever holds the current user's items.
                if (uid != CenterInfo.Instance.UserId(false).lUid)
                {
                    return;
                }
                ArrayList list = new ArrayList();
                foreach (UserCardPackageInfo value in info)
                {
                    // Only the expire count, item count and item type are copied into new objects.
                    // Any other fields in the incoming entries are not kept.
                    list.Add(new UserCardPackageInfo
                    {
                        iExpireCount = value.iExpireCount,
                        iItemCount = value.iItemCount,
                        iItemType = value.iItemType
                    });
                }
                // Resets the interval that GetUserCardPackage checks. This happens outside _lock.
                _userCardPackageList.UpdateInternal.UpdateTimeTick();
                _userCardPackageList.aryList = list;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"ex=>{e}");
            }
        }
        public void OnHandleUserCardPackageUpdate(UserCardPackageNotice rsp)
        {
                
            if (rsp.lUid != CenterInfo.Instance.UserId(false).lUid)
            {
                return;
            }

            UpdateUserCardPackage(rsp.lUid, rsp.vUserCardPackageList);

            lock (_lock)
            {
                // Every queued callback gets the same cached list, and then the queue is emptied.
                // Each ReqGetUserCardPackage callback therefore runs at most once.
                foreach (var cb in _cbNotice)
                {
                    cb(_userCardPackageList.aryList);
                }

                _cbNotice.Clear();
                
                // Registered invokers stay in the list after being called, so they receive every
                // later update until they are unregistered.
                foreach (var invoker in _vRegisterList)
                {
                    invoker.InvokeUserCardPackageUpdate(_userCardPackageList.aryList);
                }
            }
        }
    }
}
