/*
 * A JCE struct that carries one nested map, from long to a map of long to string, and reads and
 * writes it at tag 0.
 */
using System.Windows;

using VelreNex;
using BelvaTra.UI;
using BelvaTra.Net;
using BelvaTra.Scheduler;
using ZENTERIX;
using Wup;

using System.Collections.Generic;
using Wup.Jce;


namespace Zenterix.ChatView.Module.ToolBar.BulletFilter
{
    // 仅用来读，最终需要转换成 Dictionary<long, Dictionary<long, string>> vAllUserInfoList
    class AllBulletFilterUserList : JceStruct
    {
        public Dictionary<long, Dictionary<long, string>> vAllUserInfoList = null;
        public override void ReadFrom(JceInputStream _is)
        {
            // 用Dictionary<long, Dictionary<long, MatchedFastWordDataPiece>>的方式除法，需要自定义类型，比较麻烦，而且方法可能会出现异常
            vAllUserInfoList = (Dictionary<long, Dictionary<long, string>>) _is.Read(vAllUserInfoList, 0, false); 


        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to the non-generic IDictionary picks the stream's dictionary overload, and
            // the write uses the same tag 0 that ReadFrom reads.
            _os.Write((System.Collections.IDictionary)vAllUserInfoList, 0);
        }
    }
}
