/*
 * Static entry point that hands out one shared TVCtrl and forwards start and push calls to the
 * TVViewModel singleton.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Zenterix.WatchFrame.TVView.ViewModel;
namespace Zenterix.WatchFrame.TVView
{
    public class TVImpl
    {
        static TVCtrl _tVCtrl;

        /// <summary>
        /// Creates the control on the first call and returns the same instance afterwards. Because
        /// it builds a WPF control, the first call must run on the UI thread.
        /// </summary>
        public static TVCtrl TVInstance()
        {
            if (_tVCtrl == null)
            {
                _tVCtrl = new TVCtrl();    
            }
            return _tVCtrl;
        }

        public static void DoStart(long pid, long tid, long sid, bool bLiving)
        {
            TVViewModel.Instance().DoStart(pid, tid, sid, bLiving);
        }

        /// <summary>
        /// vData is passed on unchanged, and the view model decodes it.
        /// </summary>
        public static void DoPush(long lUri, List<byte> vData)
        {
            TVViewModel.Instance().DoPush(lUri, vData);
        }
    }
}
