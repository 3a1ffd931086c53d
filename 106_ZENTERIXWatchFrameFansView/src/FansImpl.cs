/*
 * Gives the host a static entry point into the fans view. It creates one shared FansPhotoCtrl on
 * first use and places it in whatever Grid the caller passes. It also forwards start and stop to
 * the FansViewModel singleton and builds a table that maps message ids to that view model's notice
 * handlers. Each method swallows its own exceptions.
 */
using System;
using System.Collections.Generic;
using Zenterix.WatchFrame.FansView.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.FansView
{
    public class FansImpl
    {
        private static FansPhotoCtrl _fansView = null;

        public static FansPhotoCtrl FansViewInstance()
        {
            // The control is created on the first call and the same instance is returned on every
            // later call.
            return (_fansView = _fansView ?? new FansPhotoCtrl());
        }

        public static void CreateFansView(Grid gr)
        {
            try
            {
                // A WPF element can have only one parent, so the control is removed from its old
                // Grid before it is added to the new one. If the old parent is not a Grid, the
                // as-cast gives null, the exception is caught, and the control stays where it was.
                if (FansViewInstance().Parent == null)
                {
                    gr.Children.Add((UIElement)FansViewInstance());
                }
                else if (FansViewInstance().Parent != gr)
                {
                    (FansViewInstance().Parent as Grid).Children.Remove(FansViewInstance());
                    gr.Children.Add((UIElement)FansViewInstance());
                }
            }
            catch
            { }
        }

        public static void DoStart(bool bStart)
        {
            try
            {
                FansViewModel.Instance().DoStart(bStart);
            }
            catch
            { }
        }

        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            Dictionary<long, Action<long, List<byte>>> funcList = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                // If Instance() throws here, the catch returns whatever entries were added so far,
                // possibly none.
                funcList.Add(6231, FansViewModel.Instance().OnCallFansUsingBadgeInfoNotice);
                funcList.Add(6232, FansViewModel.Instance().OnCallFansBadgeScoreChangedNotice);
            }
            catch
            { }

            return funcList;
        }
    }
}
