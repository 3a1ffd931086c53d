using System;
using System.Collections.Generic;

namespace BelvaTra.Net
{
    public partial class NetService
    {
        /// <summary>The form the older pages call, with the uri as unsigned.</summary>
        public void RegisterSignal(uint iUri, Action<List<byte>> action, Func<bool> isEnable = null)
        {
            RegisterSignal((int)iUri, action, isEnable);
        }

        /// <summary>Leaves the room whose live and chat groups are registered, if any.</summary>
        public void UnRegCurChatGroup()
        {
            long lPid;
            lock (_globalGroups)
            {
                lPid = _lChatPid;
            }
            if (lPid > 0)
                RegChatGroup(lPid, false);
        }

        public void UnRegAllGlobalGroup()
        {
            List<string> vGroup;
            lock (_globalGroups)
            {
                vGroup = new List<string>(_globalGroups);
                _globalGroups.Clear();
            }
            if (vGroup.Count > 0)
                RegGroups(vGroup, false, null);
        }
    }
}
