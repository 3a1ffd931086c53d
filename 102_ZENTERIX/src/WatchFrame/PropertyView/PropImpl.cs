/*
 * Keeps one shared PropCtrlView in a static field, created lazily by PropInstance, and places it
 * into whichever Grid CreatePropView is given. The control is first moved out of its previous
 * Grid, because a WPF element can have only one logical parent. DoStart passes its ids straight to
 * the PropertyViewModel singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.PropertyView.ViewModel;

namespace Zenterix.WatchFrame.PropertyView
{
    public class PropImpl
    {
        private static Grid _ParentGrid = null;
        private static PropCtrlView _propCtrl = null;
        public static PropCtrlView PropInstance()
        {
            if (_propCtrl == null)
            {
                _propCtrl = new PropCtrlView();
                return _propCtrl;
            }
            else
            {
                return _propCtrl;
            }
        }
        public static void CreatePropView(Grid gr)
        {
            try
            {
                _ParentGrid = gr;

                if (PropInstance().Parent == null)
                {
                    gr.Children.Add(PropInstance());
                }
                else
                {//改变
                    // Handing in the Grid that already holds the control changes nothing. A parent
                    // that is not a Grid makes the cast null, and the resulting exception is
                    // swallowed, which leaves the control where it was.
                    if (PropInstance().Parent != gr)
                    {
                        (PropInstance().Parent as Grid).Children.Remove(PropInstance());
                        gr.Children.Add(PropInstance());
                    }
                }
            }
            catch
            { 
            }
        }
        public static void DoStart(Int64 pid, Int64 tid, Int64 sid, Int64 roomid, int gameid, int sourceType)
        {
            PropertyViewModel.Instance().DoStart(pid, tid, sid, roomid, gameid, sourceType);
        }
    }
}
