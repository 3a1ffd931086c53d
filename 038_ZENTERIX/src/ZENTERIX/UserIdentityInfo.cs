/*
 * Holds a user's identity decorations in a room as two lists of DecorationInfo, the prefix list on
 * tag 0 and the suffix list on tag 1. The lists are serialised as JCE vectors by all three methods
 * in that order.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 用户在某个房间中的身份信息（如装备的身份物品列表等）
    /// </summary>
    public sealed class UserIdentityInfo : JceStruct {
        /// <summary>
        /// Neither list has an initialiser, so both start null. ReadFrom passes the current list
        /// into the stream and casts the object it returns back to List&lt;DecorationInfo&gt;.
        /// </summary>
        public List<DecorationInfo> vDecorationPrefix {
            get;
            set;
        }
        public List<DecorationInfo> vDecorationSuffix {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(vDecorationPrefix, 0);
            _os.Write(vDecorationSuffix, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            vDecorationPrefix = (List<DecorationInfo>)_is.Read(vDecorationPrefix, 0, false);
            vDecorationSuffix = (List<DecorationInfo>)_is.Read(vDecorationSuffix, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(vDecorationSuffix, "vDecorationSuffix");
        }
    }
}
