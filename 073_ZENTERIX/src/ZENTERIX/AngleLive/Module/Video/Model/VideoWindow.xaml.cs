/*
 * Holds a single integer setting, iVideoRenderType, in an internal class with no behaviour.
 */
using BelvaTra.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Zenterix.AngleLive.Module.Video.Model
{
    internal class LocalPlayerSetting
    {
        public int iVideoRenderType { get; set; }
    }
}
