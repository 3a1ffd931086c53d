using System;
using System.Windows.Interop;
using System.Windows.Media;
using BelvaTra.Log;

namespace TorbeRen.MainFrame.Module.Environment
{
    /// <summary>
    /// Checks the display the frame starts on.
    /// </summary>
    public class EnvVM
    {
        public static EnvVM Instance { get; } = new EnvVM();

        /// <summary>
        /// Below 32 bits per pixel WPF cannot draw with the graphics card reliably, so the
        /// process then draws in software.
        /// </summary>
        public void CheckAndSetColorDepth()
        {
            try
            {
                int iBits = System.Windows.Forms.Screen.PrimaryScreen.BitsPerPixel;
                LogUtils.Log(nameof(EnvVM), $"color depth:{iBits}");
                if (iBits < 32)
                {
                    RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(EnvVM), ex.Message);
            }
        }
    }
}
