/*
 * Subscribes a handler to notices for one uri and keeps the client joined to at most one broadcast
 * group at a time. Notices reach the handler, along with their uri, only while the register is
 * enabled and a group is joined.
 */
using BelvaTra.Net;
using System;
using System.Collections.Generic;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 广播派发回包记录
    /// </summary>
    public class OrderUriRegister
    {
        public bool bEnable = false;
        int iUri = 0;
        public string sCurGruopId = "";
        Action<int, List<byte>> actOnNotice = null;

        public OrderUriRegister(int uri, string newGroupId, Action<int, List<byte>> act)
        {
            iUri = uri;
            bEnable = true;
            NetService.Instance.RegisterSignal(iUri, OnCallNotice, IsNoticeEnable);
            RegisterOrderGroup(newGroupId);
            actOnNotice = act;
        }

        void OnCallNotice(List<byte> vData)
        {
            try
            {
                // Exceptions thrown by the handler are swallowed and do not propagate out of
                // OnCallNotice.
                actOnNotice?.Invoke(iUri, vData);
            }
            catch { }
        }

        bool IsNoticeEnable()
        {
            // An empty group id stops delivery even while bEnable is true.
            return bEnable && !string.IsNullOrEmpty(sCurGruopId);
        }

        public void RegisterOrderGroup(string newGroupId)
        {
            // The same id does nothing. A different id leaves the current group first, and an
            // empty new id just leaves without joining another.
            if (sCurGruopId != newGroupId)
            {
                UnRegisterOrderGroup();
                if (!string.IsNullOrEmpty(newGroupId))
                {
                    NetService.Instance.RegGlobalGroup(newGroupId, true, null);
                    sCurGruopId = newGroupId;

                    LogHelper.LogInfo("RegGlobalGroup broad_cast_group "+ newGroupId);
                }
            }
        }

        public void UnRegisterOrderGroup()
        {
            try
            {
                if (!string.IsNullOrEmpty(sCurGruopId))
                {
                    NetService.Instance.RegGlobalGroup(sCurGruopId, false, null);
                    LogHelper.LogInfo("Exit RegGlobalGroup " + sCurGruopId);
                    sCurGruopId = "";
                }
            }
            catch { }
        }
    }
}
