/*
 * Hands out one lazily created Impl, adds at most one NavView to a caller's element collection,
 * and forwards history records to HistoryRecord.HistoryImpl, swallowing every exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ZENTERIX;


namespace Zenterix.NavContainer
{
    public class Impl
    {
        private static Impl _impl = null;
        private static NavView _navView = null;

        public static Impl CreateInstance()
        {
            return _impl ?? (_impl = new Impl());
        }

        public void CreateUIElement( UIElementCollection parent )
        {
            try
            {
                // _navView is static, so only the first call with a non-null parent adds a view;
                // later calls do nothing, even with a different parent.
                if ( parent != null && _navView == null)
                {
                    _navView = new NavView();
                    parent.Add(_navView);
                }
            }catch{}
        }

        public static void InsertHistory(Int64 pid, Int64 tid, Int64 sid, int gameid, string nick, string avatar, string desc, string gamename)
        {
            try
            {
                HistoryRecord.HistoryImpl.InsertHistory(pid, tid, sid, gameid, nick, avatar, desc, gamename);
            }catch{}
        }
    }
}
